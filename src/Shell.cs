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
		System.Diagnostics.Process process = shellp(filename, arguments);
		// Reading output to the end before WaitForExit keeps the child from stalling on a full
		// output pipe.
		string result = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return result;
	}
	
	public void Main()
	{
	}
}
