using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine whose PlayerPrefs live in a folder of its own.</summary>
public abstract class EngineTest : IDisposable {
	protected readonly string dataPath = Directory.CreateTempSubdirectory ().FullName;

	protected EngineTest () {
		Engine.Reset (dataPath);
	}

	public void Dispose () {
		Directory.Delete (dataPath, true);
	}

	protected static T Add<T> (string name, string tag = "Untagged") where T : Component {
		GameObject go = new GameObject (name) { tag = tag };
		go.AddComponent<BoxCollider2D> ();
		return go.AddComponent<T> ();
	}
}
