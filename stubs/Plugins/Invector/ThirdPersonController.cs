// Stand-in for the Invector third person controller asset: only the combo state PlayerSword reads.
// A mouse-button-0 press starts a combo attack lasting comboTime seconds.
using UnityEngine;

namespace Invector.CharacterController
{
	public class ThirdPersonController : MonoBehaviour
	{
		public float comboTime = 1f;
		float comboEnd = -1f;

		void Update()
		{
			if (Input.GetMouseButtonDown(0)) {
				comboEnd = Time.time + comboTime;
			}
		}

		public bool isCombos()
		{
			return Time.time < comboEnd;
		}
	}
}
