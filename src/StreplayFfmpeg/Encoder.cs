/*
 * Starts an external executable whose standard input is exposed as the raw Input stream, while a
 * handler keeps the latest error-output lines for LastLog. Finish closes input, waits for the
 * process to exit and returns its exit code; Dispose then releases the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace StreplayFfmpeg;

public sealed class Encoder : IDisposable
{
	private readonly Process _proc;
	
	// Keep only the last 20 lines of the error output
	private readonly Queue<string> _log = [];
	
	public Stream Input { get; }
	
	public bool HasExited => _proc.HasExited;
	
	public string LastLog { get { lock (_log) { return string.Join(" | ", _log); } } }

	public Encoder(string exe, string args)
	{
		_proc = new Process
		{
			StartInfo = new ProcessStartInfo(exe, args)
			{
				UseShellExecute = false,
				CreateNoWindow = true,
				RedirectStandardInput = true,
				RedirectStandardError = true,
				RedirectStandardOutput = true,
			},
		};
		
		_proc.ErrorDataReceived += (_, e) =>
		{
			if (e.Data is null) return;
			
			lock (_log) { _log.Enqueue(e.Data); while (_log.Count > 20) _log.Dequeue(); }
		};

		// Output is read and thrown away so that a full pipe cannot stall the child process.
		_proc.OutputDataReceived += (_, e) => { };

		_proc.Start();
		_proc.BeginErrorReadLine();
		_proc.BeginOutputReadLine();

		Input = _proc.StandardInput.BaseStream;
	}

	public int Finish()
	{
		// An IOException while flushing or closing, such as when the child has already exited, is
		// ignored.
		try { Input.Flush(); Input.Close(); } catch (IOException) {}
		
		_proc.WaitForExit();
		return _proc.ExitCode;
	}

	public void Dispose() => _proc.Dispose();
}
