// Stand-in for DOTween (namespace DG.Tweening). Not the tween engine: only the Tween that the spline
// mover hands out, which CameraInputDemo asks whether it is playing.
namespace DG.Tweening {

	public class Tween {
		internal bool playing;

		public bool IsPlaying () {
			return playing;
		}
	}
}
