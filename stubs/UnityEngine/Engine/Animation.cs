// Stand-in for Unity's Animator and legacy Animation: they keep parameters, the current state and speed; clips do not move anything.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        // The state most recently started with Play/CrossFade.
        public string currentStateName { get; private set; }


    }

    public sealed class Animation : Behaviour
    {
        string _playing;
        float _startTime;



    }
}
