// Stand-in for the Unity engine: Animator (state only: the current state is the last one played, cross-faded
// to or triggered; the last trigger is kept for the host) and AnimatorStateInfo.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [System.NonSerialized] string state = "";
        [System.NonSerialized] string trigger;

        public string lastTrigger { get { return trigger; } }

        public void Play(string stateName) { state = stateName; }
        public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
        public void SetTrigger(string name) { state = trigger = name; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return state == name; }
    }
}
