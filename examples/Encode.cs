#:project ../src/StreplayFfmpeg.csproj
using StreplayFfmpeg;

const int Width = 160, Height = 120;
Console.WriteLine($"StreplayFfmpeg version {Bridge.Version}");
using var encoder = new Encoder("ffmpeg", $"-hide_banner -y -f rawvideo -pix_fmt gray -s {Width}x{Height} -r 25 -i - -pix_fmt yuv420p \"{args[0]}\"");
var frame = new byte[Width * Height];
try
{
	// Two seconds at 25 frames a second: a gradient that slides to the right.
	for (var n = 0; n < 50; n++)
	{
		for (var i = 0; i < frame.Length; i++) frame[i] = (byte)(i % Width - n * 5);
		encoder.Input.Write(frame);
	}
}
catch (IOException)
{
	// The encoder has exited early; Finish returns its exit code.
}
var code = encoder.Finish();
if (code != 0)
{
	Console.WriteLine($"ffmpeg failed with exit code {code}: {encoder.LastLog}");
	return code;
}
Console.WriteLine($"Wrote {args[0]}");
return 0;
