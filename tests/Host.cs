using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the example host as a new run of the app would: saved prefs as given, statics as at launch
public abstract class Host
{
	protected StringWriter output = new StringWriter ();

	protected void start (params (string key, int value)[] prefs)
	{
		PlayerPrefs.DeleteAll ();
		foreach (var p in prefs)
			PlayerPrefs.SetInt (p.key, p.value);
		gamecomplete.currentlevel = 1;
		Engine.quit = false;
		Console.SetOut (output);
		Program.Start ();
	}

	protected void press (params string[] lines)
	{
		foreach (var line in lines)
			Assert.Null (Program.Do (line));
	}
}
