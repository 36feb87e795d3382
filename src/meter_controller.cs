/*
 * Draws a speedometer in the bottom-right corner of the screen, with a rotating needle, a
 * zero-padded speed readout and a gear letter or number. Update samples the speed from the parent
 * object's rigidbody and the gear from omni.gear each frame. OnGUI then renders from those two
 * cached fields, so the display is only as fresh as the last Update.
 */
using System;
using UnityEngine;

[Serializable]
public class meter_controller : MonoBehaviour
{
    public Texture2D dialTex;

    public Texture2D needleTex;

    /// <summary>
    /// Recomputed on every OnGUI call, so any value set in the inspector is replaced.
    /// </summary>
    public Vector2 dialPos;

    public float topSpeed;

    /// <summary>
    /// Both angles are in degrees, because they are passed to GUIUtility.RotateAroundPivot.
    /// </summary>
    public float stopAngle;

    public float topSpeedAngle;

    private float speed;

    private int gear;

    public GUIStyle ss;

    public GUIStyle ss2;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Velocity magnitude scaled by 1.3, and this scaled value drives the needle, the gear text
        // and the readout.
        speed = transform.parent.gameObject.rigidbody.velocity.magnitude * 1.3f;
        gear = omni.gear;
    }

    public virtual void OnGUI()
    {
        dialPos = new Vector2(Screen.width - dialTex.width, Screen.height - dialTex.height);
        GUI.DrawTexture(new Rect(dialPos.x, dialPos.y, dialTex.width, dialTex.height), dialTex);
        // Dial centre and needle pivot; the halves use integer division, so a 257-pixel-wide dial
        // gives 128.
        Vector2 vector = new Vector2(dialPos.x + dialTex.width / 2, dialPos.y + dialTex.height / 2);
        // The GUI matrix is saved so the rotation affects only the needle and is undone
        // afterwards.
        Matrix4x4 matrix = GUI.matrix;
        // Mathf.Lerp clamps t to 0..1, so the needle stops at topSpeedAngle past top speed; with
        // topSpeed 140 and speed 70 it sits halfway between the two angles.
        float t = speed / topSpeed;
        float angle = Mathf.Lerp(stopAngle, topSpeedAngle, t);
        GUIUtility.RotateAroundPivot(angle, vector);
        // The needle's left edge starts at the pivot and it is centred vertically, so it swings
        // around the dial centre.
        GUI.DrawTexture(new Rect(vector.x, vector.y - needleTex.height / 2, needleTex.width, needleTex.height), needleTex);
        GUI.matrix = matrix;
        // Positions in the labels below are relative to the dial's top-left corner.
        GUI.BeginGroup(new Rect(dialPos.x, dialPos.y, dialTex.width, dialTex.height));
        GUI.Label(new Rect(0, 30, dialTex.width, dialTex.height), "MPH", ss2);
        if (gear == 0)
        {
            GUI.Label(new Rect(50, 65, dialTex.width, dialTex.height), "R", ss2);
        }
        else if (gear == 1 && !(speed >= 1))
        {
            GUI.Label(new Rect(50, 65, dialTex.width, dialTex.height), "N", ss2);
        }
        else
        {
            GUI.Label(new Rect(50, 65, dialTex.width, dialTex.height), gear.ToString(), ss2);
        }
        // The thresholds 9.5 and 99.5 match F0 rounding: 9.4 becomes "009", 9.6 becomes "010", and
        // 99.7 becomes "100", keeping three digits.
        if (!(speed >= 9.5f))
        {
            GUI.Label(new Rect(0, 0, dialTex.width, dialTex.height), "00" + speed.ToString("F0"), ss);
        }
        else if (!(speed >= 99.5f))
        {
            GUI.Label(new Rect(0, 0, dialTex.width, dialTex.height), "0" + speed.ToString("F0"), ss);
        }
        else
        {
            GUI.Label(new Rect(0, 0, dialTex.width, dialTex.height), speed.ToString("F0"), ss);
        }
        GUI.EndGroup();
    }

    public virtual void Main()
    {
    }
}
