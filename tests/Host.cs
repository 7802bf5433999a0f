using System;
using System.IO;
using UnityEngine;
using Xunit;

//  the engine's state is one per process: the games run one after another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//  plays the example from a scene with typed input, as a player would, and keeps what it printed
static class Host
{
	public static string Play(string scene, params string[] lines)
	{
		return Printed(() => Program.Start(scene)) + Go(lines);
	}

	//  more input to the game that is running
	public static string Go(params string[] lines)
	{
		return Printed(() =>
		{
			// Lines after the game quits are dropped, so a test can send input past its end.
			foreach (string line in lines) if (!Program.ended) Program.Command(line);
		});
	}

	static string Printed(Action run)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			run();
		}
		finally
		{
			// Restored even when the game throws, so later tests print to the real console.
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static T Get<T>(string name) where T : Component
	{
		return (T)GameObject.Find(name).GetComponent(typeof(T));
	}
}
