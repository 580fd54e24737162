/*
 * Each frame, sets a SoftMaskScript's CutOff from a CooldownButton, so the mask follows how much
 * of the cooldown has passed.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;

namespace UnityEngine.UI.Extensions.Examples
{
	[RequireComponent (typeof(SoftMaskScript))]
	public class CooldownEffect_SAUIM : MonoBehaviour
	{
		public CooldownButton cooldown;
		private SoftMaskScript sauim;
		// Use this for initialization
		private void Start ()
		{
			if (cooldown == null) {
				Debug.LogError ("Missing Cooldown Button assignment");
			}
			sauim = GetComponent<SoftMaskScript> ();
		}
	
		// Update is called once per frame
		private void Update ()
		{
			// Lerp clamps to 0..1. Example: 1.5 elapsed of a 3 timeout gives a CutOff of 0.5.
			sauim.CutOff = Mathf.Lerp (0, 1, cooldown.CooldownTimeElapsed / cooldown.CooldownTimeout);
		}
	}
}
