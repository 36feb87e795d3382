/*
 * Shows one GameObject at a time from meshrenders and spins this object about its Y axis. The
 * Space key and an on-screen button both advance count with wrap-around and then call
 * hideAllThenEnableOne. Arrow keys change the spin speed, which reverts to 4 when no arrow key is
 * held. count is the shared index, read by the button label and the activation calls.
 */
using System;
using UnityEngine;

[Serializable]
public class showcaseControl : MonoBehaviour
{
    public GameObject[] meshrenders;

    /// <summary>
    /// Index into meshrenders of the shown object; both advancing paths wrap it back to 0 past the
    /// last element.
    /// </summary>
    public int count;

    public float rotationSpeed;

    public string textureString;

    public Texture[] secondTextures;

    public showcaseControl()
    {
        // Label for the second OnGUI button.
        textureString = "Apply Second Texture ";
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown(KeyCode.Space))
        {
            count++;
            if (count < 0 || count > meshrenders.Length - 1)
            {
                count = 0;
            }
            hideAllThenEnableOne();
        }
        else if (UnityEngine.Input.GetKeyDown(KeyCode.LeftArrow))
        {
            // On the frame Left Arrow goes down, the speed first flips sign and is then lowered by
            // 1 below; from 4 it becomes -4, then -5.
            rotationSpeed *= -1;
        }
        // Scaled by deltaTime, so rotationSpeed is in degrees per second.
        transform.Rotate(0, rotationSpeed * UnityEngine.Time.deltaTime, 0);
        if (UnityEngine.Input.GetKey(KeyCode.LeftArrow))
        {
            // The speed changes by 1 on each frame the key is held, so holding longer spins
            // faster.
            rotationSpeed -= 1;
        }
        else if (UnityEngine.Input.GetKey(KeyCode.RightArrow))
        {
            rotationSpeed += 1;
        }
        else
        {
            // Releasing both arrows resets the speed every frame, undoing any sign flip.
            rotationSpeed = 4;
        }
    }

    public virtual void OnGUI()
    {
        // The label shows count + 1 so the first model reads as 1.
        if (GUI.Button(new Rect(Screen.width / 2 - 90, Screen.height - 40, 180, 40), "Next Car Model :  " + (count + 1)))
        {
            count++;
            if (count < 0 || count > meshrenders.Length - 1)
            {
                count = 0;
            }
            hideAllThenEnableOne();
        }
        if (GUI.Button(new Rect(Screen.width / 2 - 90, Screen.height - 8820, 180, 80), textureString))
        {
            // Reactivates the current object and its children without hiding the others.
            meshrenders[count].SetActiveRecursively(true);
        }
    }

    public virtual void hideAllThenEnableOne()
    {
        // Every object is deactivated before the chosen one is activated, so exactly the one at
        // count stays visible.
        for (int i = 0; i <= meshrenders.Length - 1; i++)
        {
            meshrenders[i].SetActiveRecursively(false);
        }
        meshrenders[count].SetActiveRecursively(true);
    }

    public virtual void Main()
    {
    }
}
