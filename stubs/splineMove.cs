// Stand-in for the waypoint-mover asset (SWS.splineMove): Pause and Resume turn the mover off and on.
using UnityEngine;

namespace SWS {
	public class splineMove : MonoBehaviour {
		public void Pause () { enabled = false; }
		public void Resume () { enabled = true; }
	}
}
