// The start: loads the first scene, then runs the commands typed on standard input until quit, end of input or Application.Quit.
using System;
using UnityEngine;

public static class Program {
	public static void Main() {
		Host.Start();
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			try {
				Console.Write(Host.Run(line));
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine("bad command: " + line);
			}
		}
	}
}
