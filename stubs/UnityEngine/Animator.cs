// Stand-in for Unity's engine (UnityEngine): Animator as state only; no animation is played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Every trigger set, in order, for the host and tests to read.
        public List<string> triggers = new List<string>();
        public float speed = 1f;
        Dictionary<int, float> weights = new Dictionary<int, float>();
        Dictionary<int, string> tags = new Dictionary<int, string>();

        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetLayerWeight(int layer, float weight) { weights[layer] = weight; }
        public float GetLayerWeight(int layer) { return weights.TryGetValue(layer, out float w) ? w : layer == 0 ? 1f : 0f; }

        // The host or a test says which state a layer is in, by its tag (default "").
        public void SetStateTag(int layer, string tag) { tags[layer] = tag; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            return new AnimatorStateInfo { tag = tags.TryGetValue(layer, out string t) ? t : "" };
        }
    }

    public struct AnimatorStateInfo
    {
        internal string tag;
        public bool IsTag(string t) { return (tag ?? "") == t; }
    }
}
