/*
 * Both tests run real processes through Encoder: one round-trips raw gray frames through ffmpeg
 * and compares bytes, the other runs a script that writes 25 stderr lines and exits with code 3.
 */
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace StreplayFfmpeg.Tests;

public class EncoderTests
{
	[Fact]
	public void FramesPassThroughFfmpegUnchanged()
	{
		var output = Path.GetTempFileName();
		// Three 16x8 gray frames of 128 bytes each; with rawvideo in and out, ffmpeg should write
		// them back byte for byte.
		var frames = Enumerable.Range(0, 3 * 16 * 8).Select(i => (byte)(i * 7)).ToArray();
		using (var encoder = new Encoder("ffmpeg", $"-y -f rawvideo -pix_fmt gray -s 16x8 -i - -f rawvideo {output}"))
		{
			encoder.Input.Write(frames);
			Assert.Equal(0, encoder.Finish());
		}
		Assert.Equal(frames, File.ReadAllBytes(output));
		File.Delete(output);
	}

	[Fact]
	public void FailedEncoderKeepsItsLastTwentyLines()
	{
		using var encoder = new Encoder("sh", "-c \"for i in $(seq 25); do echo line$i >&2; done; exit 3\"");
		Assert.True(SpinWait.SpinUntil(() => encoder.HasExited, 10000));
		Assert.Equal(3, encoder.Finish());
		Assert.Equal(string.Join(" | ", Enumerable.Range(6, 20).Select(i => $"line{i}")), encoder.LastLog);
	}
}
