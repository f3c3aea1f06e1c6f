/*
 * Keeps the camera on the golf ball and turns the camera and ball with four touch controls. Update
 * copies the ball's position onto the camera while levels.level is 21 or lower. It then applies
 * yaw from Left or Right, or pitch from Up or Down. The ball only ever receives yaw, so it stays
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraPosition : MonoBehaviour {
    public GameObject golfBall;

    private TouchDetection right;
    private TouchDetection left;
    private TouchDetection down;
    private TouchDetection up;

    public Levels levels;
    public float rotationX;
    public float rotationY;
    public float Y;
    public Camera camera;

    void Start () {
        // Both the main camera and the assigned camera are fixed at about a 5:3 aspect, whatever
        // the screen shape.
        Camera.main.aspect = 1.6666666f;
        camera.aspect = 1.6666666f;

        // Scene objects named exactly Right, Left, Down and Up, each with a TouchDetection, must
        // exist or these lookups fail.
        right = GameObject.Find ("Right").GetComponent<TouchDetection> ();
        left = GameObject.Find ("Left").GetComponent<TouchDetection> ();
        down = GameObject.Find ("Down").GetComponent<TouchDetection> ();
        up = GameObject.Find ("Up").GetComponent<TouchDetection> ();
    }

    void Update () {

        if (levels.level <= 21) {
            gameObject.transform.position = new Vector3 (golfBall.transform.position.x, golfBall.transform.position.y, golfBall.transform.position.z);
        }

        // Clamps pitch to -10..35 degrees; the up/down change below stays within it too.
        if (rotationX < -10) {
            rotationX = -10;
        } else if (rotationX > 35) {
            rotationX = 35;
        }

        if (left.touchMoved) {
            
            // Y is a turn speed that rises by 0.75 per frame while turning: 0, 0.75, and so on up
            // to 70.5 degrees per second. It drops back to 0 when no control is held.
            if (Y < 70) {
                Y += 0.75f;
            }

            rotationY -= Y * Time.deltaTime;

            golfBall.transform.rotation = Quaternion.Euler (0, rotationY, 0);
            gameObject.transform.rotation = Quaternion.Euler (rotationX, rotationY, 0);

        } else if (right.touchMoved) {

            if (Y < 70) {
                Y += 0.75f;
            }

            rotationY += Y * Time.deltaTime;

            golfBall.transform.rotation = Quaternion.Euler (0, rotationY, 0);
            gameObject.transform.rotation = Quaternion.Euler (rotationX, rotationY, 0);
        } else if (up.touchMoved){
            
            // Pitch moves 1 degree per frame and is not scaled by deltaTime, so its speed follows
            // the frame rate.
            rotationX = Mathf.Max (rotationX - 1, -10);

            golfBall.transform.rotation = Quaternion.Euler (0, rotationY, 0);
            gameObject.transform.rotation = Quaternion.Euler (rotationX, rotationY, 0);
        } else if (down.touchMoved){

            rotationX = Mathf.Min (rotationX + 1, 35);

            golfBall.transform.rotation = Quaternion.Euler (0, rotationY, 0);
            gameObject.transform.rotation = Quaternion.Euler (rotationX, rotationY, 0);
        } else {
            Y = 0;
        }
    }
}
