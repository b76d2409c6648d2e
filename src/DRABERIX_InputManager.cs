/*
 * Polls Unity input every frame and turns it into game-manager calls. Space, or the first touch on
 * mobile, starts height adjustment on press, keeps changing the height while held, and kicks on
 * release. A/D and the arrow keys push the ball left or right, F keys toggle options, and any
 * other key or tap goes to AnyKeyPressed. On mobile, taps are first checked with the HUD's
 * IsTouchOnMenuButton so menu taps don't kick. The A/D flags it sets are read by the HUD to
 * highlight its indicator buttons.
 */
using UnityEngine;

public class DRABERIX_InputManager : MonoBehaviour
{
    private DRABERIX_GameManager gm;
    private DRABERIX_HUD hud;
    /// <summary>
    /// Minimum gap, in real seconds, between two accepted Escape presses.
    /// </summary>
    private static float fEscapeButtonLockTime = 0.2f;
    public static float fLastTimeEscapeButtonPressed;

    public bool bA_pressed;
    public bool bD_pressed;

    void Start()
    {
        gm = FindObjectOfType(typeof(DRABERIX_GameManager)) as DRABERIX_GameManager;
        hud = FindObjectOfType(typeof(DRABERIX_HUD)) as DRABERIX_HUD;
    }

    bool SpaceButtonGetKey()
    {
        if (gm.IsMobile())
        {
            return Input.GetMouseButton( 0 );
        }
        else
        {
            return Input.GetKey( KeyCode.Space );
        }
    }

    bool SpaceButtonGetKeyDown()
    {
        if (gm.IsMobile())
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector2 vTouch = Input.mousePosition;
                // Input.mousePosition counts y from the bottom, while the HUD's rects count it
                // from the top.
                vTouch.y = Screen.height - vTouch.y;

                return !hud.IsTouchOnMenuButton(vTouch);
            }else{
                return false;
            }
        }
        else
        {
            return Input.GetKeyDown(KeyCode.Space);
        }
    }

    bool SpaceButtonGetKeyUp()
    {
        if( gm.IsMobile() )
        {
            if (Input.GetMouseButtonUp(0))
            {
                Vector2 vTouch = Input.mousePosition;
                vTouch.y = Screen.height - vTouch.y;

                return !hud.IsTouchOnMenuButton(vTouch);
            }
            else
            {
                return false;
            }
        }
        else
        {
            return Input.GetKeyUp(KeyCode.Space);
        }
    }

    public static bool IsEscapeButtonPressed()
    {
        // Within the lock window the key is not even read, so a press there is lost. Accepted at
        // 10.0 s, a press at 10.15 s returns false and one at 10.25 s returns true.
        if (Time.realtimeSinceStartup - fLastTimeEscapeButtonPressed < fEscapeButtonLockTime)
        {
            return false;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            fLastTimeEscapeButtonPressed = Time.realtimeSinceStartup;
            return true;
        }

        return false;
    }

    void Update()
    {
        // Stop hold-to-set-height kick
        if (SpaceButtonGetKeyUp())
        {
            // Release is checked before a new press, so a kick happens before height adjustment
            // could restart in the same frame.
            Kick();
        }
        // The flags are cleared every frame and set again below only while a key is held. The HUD
        // therefore sees them true only during holds.
        bA_pressed = false;
        bD_pressed = false;

        // Reset ball force on keyboard button up
        if( Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.LeftArrow) )
        {
            gm.ball.ResetLeftForce();
        }
        if( Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.RightArrow) )
        {
            gm.ball.ResetRightForce();
        }

        // Start hold-to-set-height kick
        if (SpaceButtonGetKeyDown())
        {
            // On the press frame this starts adjustment; on later frames the else branch keeps
            // changing the height.
            gm.StartStateHeightAdjustment();
        }
        // Keep adjusting the height while held
        else if (SpaceButtonGetKey())
        {
            gm.ChangeHeight();
        }

        // Other inputs, buttons: "F1, F2, F3, F5, A, D, Left, Right"
        if (Input.GetKeyDown(KeyCode.F1))
        {
            // This is one else-if chain, so at most one of these acts per frame. An F key pressed
            // while A is held skips that frame's left force, and holding A or D keeps
            // AnyKeyPressed from running.
            gm.SwitchBallCam();
        }
        else if (Input.GetKeyDown(KeyCode.F2))
        {
            gm.audioManager.SwitchMusic();
        }
        else if (Input.GetKeyDown(KeyCode.F3))
        {
            // Toggles credits: it opens them only when CloseCredits reports they were closed.
            if( !gm.hud.CloseCredits() )
            {
                gm.hud.OpenCredits();
            }
        }
        else if (Input.GetKeyDown(KeyCode.F5))
        {
            A_Language.SwitchLanguage();
        }
        else if (Input.GetKey(KeyCode.A) || Input.GetKey( KeyCode.LeftArrow))
        {
            gm.AddLeftForce();
            if (!gm.IsMobile())
            {
                bA_pressed = true;
            }
        }
        else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            gm.AddRightForce();
            if (!gm.IsMobile())
            {
                bD_pressed = true;
            }
        }
        // Don't tackle an event when Escape key is pressed
        // because sometimes in Android Escape and any key events
        // are triggered together.
        else if (!Input.GetKey(KeyCode.Escape) && IsAnyKeyDown())
        {
            gm.AnyKeyPressed();
        }
    }

    private bool IsAnyKeyDown()
    {
        // The editor uses the keyboard path even when the game reports itself as mobile.
        if (!gm.IsMobile() || gm.IsEditor())
        {
            return Input.anyKeyDown;
        }
        else
        {
            if (Input.touchCount >= 1)
            {
                // Only a touch that began this frame counts; a finger that is still resting there
                // does not.
                if( !Input.GetMouseButtonDown(0) )
                    return false;

                Touch touch = Input.GetTouch(0);
                Vector2 vTouch = touch.position;
                vTouch.y = Screen.height - vTouch.y;

                if (!hud.IsTouchOnMenuButton(vTouch))
                {
                    return true;
                }
            }

            return false;
        }
    }

    public void Kick()
    {
        gm.Kick();
    }
}
