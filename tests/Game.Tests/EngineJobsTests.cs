/*
 * Tests two engine helpers on their own. AssetDictionary is built by writing its serialized "keys"
 * and "assets" arrays directly, then read through its dictionary lookups. CoroutineRunner runs a
 * Counter routine while the test advances the engine clock with Engine.Step and Engine.Run. The
 * routine records each point it reaches in Steps, so the entry count shows where it is suspended.
 */
using System.Collections;
using System.Collections.Generic;
using Collections;
using Galvovia;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EngineJobsTests
    {
        public sealed class Counter : MonoBehaviour
        {
            public CoroutineRunner Runner;
            public readonly List<string> Steps = new List<string>();

            /// <summary>
            /// Three recorded points separated by a one-frame yield and a one-second wait; the test
            /// reads Steps.Count to tell which suspension the routine is waiting at.
            /// </summary>
            public IEnumerator Routine()
            {
                this.Steps.Add("start");
                yield return null;
                this.Steps.Add("next frame");
                yield return new WaitForSeconds(1f);
                this.Steps.Add("after a second");
            }
        }

        [Fact]
        public void AssetDictionaryLooksAssetsUpByKey()
        {
            var dictionary = ScriptableObject.CreateInstance<AssetDictionary>();
            var b = new TextAsset(new byte[] { 2 });
            // The keys and assets arrays pair by index, so "b" names the second TextAsset, the one
            // held in b.
            Engine.SetSerialized(dictionary, "keys", new[] { "a", "b" });
            Engine.SetSerialized(dictionary, "assets", new Object[] { new TextAsset(new byte[] { 1 }), b });

            Assert.Same(b, dictionary["b"]);
            Assert.True(dictionary.ContainsKey("a"));
            Assert.False(dictionary.TryGetValue("c", out Object none));
            Assert.Throws<KeyNotFoundException>(() => dictionary["c"]);
        }

        [Fact]
        public void CoroutineRunnerRunsOverFramesAndStops()
        {
            // Clears the engine so the runner's frames and clock start from an empty scene.
            Engine.Clear(false);
            var counter = new GameObject("counter").AddComponent<Counter>();
            counter.Runner = new CoroutineRunner(counter);

            // Start runs the routine up to its first yield at once, so "start" is recorded before
            // any frame is stepped.
            counter.Runner.Start(counter.Routine());
            Assert.Equal(new[] { "start" }, counter.Steps);
            Engine.Step(0.1f);
            Assert.Equal(2, counter.Steps.Count);
            // The earlier 0.1 s step plus 0.8 s makes 0.9 s, still short of the one-second wait,
            // so no third entry yet; the next 0.3 s crosses it.
            Engine.Run(0.8f, 0.1f);
            Assert.Equal(2, counter.Steps.Count);
            Engine.Run(0.3f, 0.1f);
            Assert.Equal("after a second", counter.Steps[2]);

            counter.Runner.Start(counter.Routine());
            Assert.True(counter.Runner.IsRunning);
            // The restart has already added a fourth "start"; after Stop, two seconds of frames
            // add nothing, so the count stays at 4 and IsRunning turns false.
            counter.Runner.Stop();
            Engine.Run(2f, 0.1f);
            Assert.Equal(4, counter.Steps.Count);
            Assert.False(counter.Runner.IsRunning);
        }
    }
}
