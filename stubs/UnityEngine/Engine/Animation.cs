// Stand-in for Unity's Animator and legacy Animation: components only; clips do not move anything.
namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    }

    public sealed class Animation : Behaviour
    {
    }
}
