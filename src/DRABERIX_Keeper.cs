/*
 * Moves the keeper along x only, keeping its start y and z. Unwarned, it patrols on a sine wave;
 * after Warn, it steps toward the ball. Tick is driven by an external caller rather than by
 * Update.
 */
using UnityEngine;

public class DRABERIX_Keeper : MonoBehaviour
{
    private DRABERIX_Ball ball;

    public Sprite happy;
    public Sprite sad;

    public SpriteRenderer spriteRenderer;

    float fTotalTickedTime;
    Vector3 vInitPos;
    bool bIsWarned;

    public Transform leftFoot;
    public Transform head;
    public float fCatchSpeed = 2f;

    public void Reset()
    {
        // A random phase between 0 and 3 seconds starts each round from a different point on the
        // patrol.
        fTotalTickedTime = Random.Range(0f,3f);

        Vector3 vPos = vInitPos;
        vPos.x += NewX_bySinTime();
        transform.position = vPos;

        MakeHappy();
        bIsWarned = false;
    }

    float NewX_bySinTime()
    {
        // Amplitude 2 keeps the patrol within ±2 units of the start; 1.4 rad/s gives a period of
        // about 4.5 s.
        return 2f * Mathf.Sin(fTotalTickedTime * 1.4f);
    }

    void Start ()
    {
        fTotalTickedTime = 0f;
        // Reset and Tick measure from this position, so Start must run before either.
        vInitPos = transform.position;

        ball = FindObjectOfType(typeof(DRABERIX_Ball)) as DRABERIX_Ball;
    }

    public void MakeHappy()
    {
        spriteRenderer.sprite = happy;
    }

    public void MakeSad()
    {
        spriteRenderer.sprite = sad;
    }

    public void Tick( float fDeltaTime )
    {
        fTotalTickedTime += fDeltaTime;

        float fNewX;
        Vector3 vPos = vInitPos;

        if(!bIsWarned)
        {
            fNewX = vInitPos.x;
            fNewX += NewX_bySinTime();
        }
        else
        {
            float fMoveAmount = 0f;

            float fDistance = 0f;
            // The keeper uses its head to line up with a ball above 1 unit and its left foot
            // otherwise.
            if (ball.transform.position.y > 1f)
            {
                fDistance = head.transform.position.x - ball.transform.position.x;
            }
            else
            {
                fDistance = leftFoot.transform.position.x - ball.transform.position.x;
            }

            // A 0.1 dead zone stops jitter. Each step is deltaTime × fCatchSpeed, capped at 0.1:
            // at 0.02 s and speed 2, the keeper moves 0.04.
            if (fDistance < -0.1f)
            {
                fMoveAmount = fDeltaTime * fCatchSpeed;
            }
            else if (fDistance > 0.1f)
            {
                fMoveAmount = -fDeltaTime * fCatchSpeed;
            }

            fMoveAmount = Mathf.Clamp(fMoveAmount, -0.1f, 0.1f);

            fNewX = transform.position.x + fMoveAmount;
        }

        vPos.x = fNewX;
        transform.position = vPos;
    }

    public void Warn()
    {
        bIsWarned = true;
    }

    void Update () {
	
	}
}
