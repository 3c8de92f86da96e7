// What the tests share: the engine's state is static, so tests run one at a time and each unloads its scene.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
    protected readonly Scene scene = new Scene();

    /// <summary>Plays the scene at 50 frames a second.</summary>
    protected static void Play(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 50); i++) Engine.Frame(0.02f);
    }

    public void Dispose() => Engine.Unload();
}
