// Stand-in for the spline mover (namespace SWS, class splineMove). No path following: it only makes
// its tween, plays it, pauses it and resumes it, as CameraInputDemo asks.
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace SWS {

	public class splineMove : MonoBehaviour {
		/// <summary>
		/// Null before StartMove.
		/// </summary>
		public Tween tween;

		public void StartMove () {
			tween = new Tween ();
			tween.playing = true;
		}

		/// <summary>
		/// Stops the move; it goes on after that many seconds, or with 0 when Resume is called.
		/// </summary>
		public void Pause (float seconds) {
			tween.playing = false;
			if (seconds > 0) {
				StartCoroutine (ResumeAfter (seconds));
			}
		}

		IEnumerator ResumeAfter (float seconds) {
			yield return new WaitForSeconds (seconds);
			Resume ();
		}

		public void Resume () {
			tween.playing = true;
		}
	}
}
