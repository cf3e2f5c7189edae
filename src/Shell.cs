using System;
using UnityEngine;

[Serializable]
public class Shell : MonoBehaviour
{
	/// <summary>
	/// Starts the process with no window and all three streams redirected. The caller owns the
	/// returned process.
	/// </summary>
	public static System.Diagnostics.Process shellp(string filename, string arguments)
	{
		System.Diagnostics.Process process = new System.Diagnostics.Process();
		process.StartInfo.Arguments = arguments;
		process.StartInfo.CreateNoWindow = true;
		process.StartInfo.UseShellExecute = false;
		process.StartInfo.RedirectStandardOutput = true;
		process.StartInfo.RedirectStandardInput = true;
		process.StartInfo.RedirectStandardError = true;
		process.StartInfo.FileName = filename;
		process.Start();
		return process;
	}
	
	public static string shell(string filename, string arguments)
	{
		using System.Diagnostics.Process process = shellp(filename, arguments);
		// Closing the input and draining the error stream, and reading output to the end before
		// WaitForExit, keep the child from waiting on its input or stalling on a full pipe.
		process.StandardInput.Close();
		process.BeginErrorReadLine();
		string result = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return result;
	}
	
	public void Main()
	{
	}
}
