// Shows an example of how to manipulate a camera along a spline path.
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Moves the object along a spline with SWS.splineMove. The move is held until the Up key resumes
/// it, and an info box is drawn whenever it is not playing.
/// </summary>
public class CameraInputDemo : MonoBehaviour
{
    private SWS.splineMove myMove;
    public string infoText = "Welcome to this customized input example";

    // Use this for initialization
    private void Start()
    {
        //We save the move component of the object to which this script is added.
        myMove = gameObject.GetComponent<SWS.splineMove>();
        //Start the camera moving through the spline path.
        myMove.StartMove();
        //Stop it in the start. The player will manually resume it.
        myMove.Pause(0);
    }

    // Update is called once per frame
    private void Update()
    {
        //Only continue if the camera is not moving
        if (myMove.tween == null || myMove.tween.IsPlaying())
            return;

        //If the player has pushed the up key
        if (Input.GetKeyDown(KeyCode.UpArrow))
            //Resume the camera movement
            myMove.Resume();
    }

    //We draw a box on the screen to show the information
    private void OnGUI()
    {
        //If the camera is moving, then we dont draw anything
        if (myMove.tween != null && myMove.tween.IsPlaying())
            return;

        //Box on the screen
        GUI.Box(new Rect(Screen.width - 150, Screen.height / 2, 150, 100), string.Empty);
        //Label (text) on the screen
        Rect labelRect = new Rect(Screen.width - 130, Screen.height / 2 + 10, 110, 90);
        // Shows whatever text ShowInformation last set.
        GUI.Label(labelRect, infoText);
    }

    //To be able to change the text on the screen
    public void ShowInformation(string text)
    {
        infoText = text;
    }
}
