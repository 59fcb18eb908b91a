/*
 * Base class for every test: its constructor clears Host and sends Console output to two
 * StringWriters, and Dispose restores the console and clears Host again. Parallel runs are turned
 * off because Host, the Physics sets and Console are shared by the whole process.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene on the stand-in engine, with the console captured.
public abstract class EngineTest : IDisposable
{
	readonly TextWriter output = Console.Out, error = Console.Error;
	readonly StringWriter log = new StringWriter(), errors = new StringWriter();

	protected EngineTest() {
		Host.Clear();
		Console.SetOut(log);
		Console.SetError(errors);
	}

	public void Dispose() {
		Console.SetOut(output);
		Console.SetError(error);
		Host.Clear();
	}

	protected string Log { get { return log.ToString(); } }
	protected string Errors { get { return errors.ToString(); } }

	protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	// A box collider of the given size, centred on x, y.
	protected static GameObject Box(string name, float x, float y, float width, float height) {
		GameObject go = Make(name, x, y);
		// The stub physics uses localScale as the box size, so the box is width by height and 1
		// deep.
		go.transform.localScale = new Vector3(width, height, 1);
		go.AddComponent<Collider>();
		return go;
	}

	protected static void Run(float seconds) {
		// Converts seconds to frames at 60 a second, rounded: Run(0.05) is 3 frames and Run(0.15)
		// is 9.
		Host.Frames((int)Math.Round(seconds * 60));
	}

	protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.001f) {
		Assert.True(Vector3.Distance(expected, actual) <= tolerance, "expected " + expected + " but was " + actual);
	}
}
