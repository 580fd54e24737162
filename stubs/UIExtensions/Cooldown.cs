// Stand-in for the UI library's SoftMaskScript and CooldownButton (UnityEngine.UI.Extensions): the
// mask's CutOff, and a button whose elapsed time runs from 0 up to its timeout once pressed.
namespace UnityEngine.UI.Extensions
{
    public class SoftMaskScript : MonoBehaviour
    {
        public float CutOff;
    }

    public class CooldownButton : MonoBehaviour
    {
        public float CooldownTimeout = 1;
        public float CooldownTimeElapsed;
        bool coolingDown;

        /// <summary>The press, as the UI delivers it: the cooldown starts again from 0.</summary>
        public void OnPointerDown()
        {
            coolingDown = true;
            CooldownTimeElapsed = 0;
        }

        void Update()
        {
            if (!coolingDown) return;
            CooldownTimeElapsed = System.Math.Min(CooldownTimeElapsed + Time.deltaTime, CooldownTimeout);
            coolingDown = CooldownTimeElapsed < CooldownTimeout;
        }
    }
}
