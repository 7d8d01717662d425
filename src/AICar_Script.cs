/*
 * Drives a physics car around a loop of waypoint Transforms by steering and powering its two front
 * WheelColliders. Awake sets a speed cap and steering scale, and Start gathers the waypoints, so
 * the container and the reverse flag must be set between those two calls. While canMove is true,
 * Update aims at the current waypoint plus a random offset, picks a gear, and sets torque, steer
 * and engine pitch. FixedUpdate adds drag, handles the airborne case and runs the stuck check that
 * starts resetCarPosition. stopCarAfterRace freezes the body and disables resets.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AICar_Script : MonoBehaviour
{
    public float AiCarSpeed;
    public bool reverseAiPoint;
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public float[] GearRatio;
    public int CurrentGear;
    public float EngineTorque = 600f;
    public float MaxEngineRPM = 3000f;
    public float MinEngineRPM = 1000f;
    private float EngineRPM;
    public GameObject waypointContainer;
    public Transform[] waypoints;
    private int currentWaypoint;
    public float inputSteer;
    public float inputTorque;
    public bool canMove = true;
    public int randomPos;
    public float[] reactionTimes;
    public float timeAAA;
    public bool detectCanotMove;
    public float delayTime;
    public float maxSpeedVelocity = 65F;
    public float steerSize = 7F;
    public bool endGame;

    public virtual void Awake()
    {
        // Default speed cap; the exact object-name checks below override it, and names ending in
        // "(Clone)" match copies made by Instantiate.
        this.maxSpeedVelocity = 50.0f;
        if (this.gameObject.name == "stock_coyote_AI" ||
            this.gameObject.name == "stock_talon_AI" ||
            this.gameObject.name == "stock_jackal_AI")
            this.maxSpeedVelocity = 68f;
        if (this.gameObject.name == "stock_falcon_AI" ||
            this.gameObject.name == "stock_goshawk_AI" ||
            this.gameObject.name == "stock_panthera_AI")
            this.maxSpeedVelocity = 68f;
        if (this.gameObject.name == "tuned_coyote_AI" ||
            this.gameObject.name == "tuned_talon_AI" ||
            this.gameObject.name == "tuned_jackal_AI")
            this.maxSpeedVelocity = 83f;
        if (this.gameObject.name == "TruckAI(Clone)")
        {
            this.maxSpeedVelocity = 60f;
            this.steerSize = 11f;
        }

        if (this.gameObject.name == "AI_FairLady(Clone)")
            this.maxSpeedVelocity = 67f;
        if (this.gameObject.name == "AI_fow(Clone)")
            this.maxSpeedVelocity = 67f;
        if (this.gameObject.name == "AI_stix(Clone)")
        {
            this.maxSpeedVelocity = 65f;
            this.steerSize = 8f;
        }

        // The first offset is drawn from a wider range than later ones, which spreads cars apart
        // before the first waypoint.
        this.randomWaypointPosStart();
    }

    public virtual void Start()
    {
        Vector3 centerOfMass = this.gameObject.rigidbody.centerOfMass;
        // Moves the center of mass 1.5 units below the body origin in local space, which helps
        // resist rolling in turns.
        centerOfMass.y = -1.5f;
        this.gameObject.rigidbody.centerOfMass = centerOfMass;
        this.GetWaypoints();
        this.reactionTimes = new float[3];
        this.reactionTimes[0] = 0.0f;
        this.reactionTimes[1] = 0.0f;
        this.reactionTimes[2] = 0.0f;
    }

    public virtual void FixedUpdate()
    {
        // Drag added here builds up over each physics step spent above the cap, but Update resets
        // drag from speed every frame while canMove is true.
        if (this.gameObject.rigidbody.velocity.magnitude > this.maxSpeedVelocity)
            this.gameObject.rigidbody.drag += 2f;
        // detectCanotMove stops a second reset coroutine from starting while one is still waiting.
        if (this.gameObject.rigidbody.velocity.magnitude < 0.1f &&
            !this.detectCanotMove && this.canMove)
            this.StartCoroutine(this.resetCarPosition());
        WheelHit hit;
        // If either front wheel has no ground contact, the body is pulled down by 1 velocity unit
        // per physics step and damped; otherwise angular drag goes back to 0.5.
        if (!this.FrontLeftWheel.GetGroundHit(out hit) ||
            !this.FrontRightWheel.GetGroundHit(out hit))
        {
            // Kinematic bodies, such as a car after stopCarAfterRace, are left untouched.
            if (!this.gameObject.rigidbody.isKinematic)
            {
                Vector3 velocity = this.gameObject.rigidbody.velocity;
                velocity.y -= 1f;
                this.gameObject.rigidbody.velocity = velocity;
                this.gameObject.rigidbody.drag += 0.5f;
                this.gameObject.rigidbody.angularDrag = 10f;
            }
        }
        else
            this.gameObject.rigidbody.angularDrag = 0.5f;
    }

    public virtual void Update()
    {
        this.AiCarSpeed = this.gameObject.rigidbody.velocity.magnitude;
        // AiCarSpeed is still updated while the car is held, so readers see its speed even when it
        // is frozen.
        if (!this.canMove)
            return;
        // Drag grows with speed; for example, 22 units per second gives a drag of 0.1.
        this.gameObject.rigidbody.drag = this.gameObject.rigidbody.velocity.magnitude / 220f;
        this.NavigateTowardsWaypoint();
        // Engine rpm is the mean front-wheel rpm times the current gear ratio, and the torque
        // below divides by that same ratio.
        this.EngineRPM = (this.FrontLeftWheel.rpm + this.FrontRightWheel.rpm) / 2f * this.GearRatio[this.CurrentGear];
        this.ShiftGears();
        // Pitch goes from 1 at zero rpm up to the cap of 2 at MaxEngineRPM or above.
        this.gameObject.audio.pitch = Mathf.Abs(this.EngineRPM / this.MaxEngineRPM) + 1f;
        if (this.gameObject.audio.pitch > 2f)
            this.gameObject.audio.pitch = 2f;
        // inputTorque from NavigateTowardsWaypoint scales the torque; for example, EngineTorque
        // 600, ratio 2 and input 0.9 give 270 per wheel.
        this.FrontLeftWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * this.inputTorque;
        this.FrontRightWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * this.inputTorque;
        // The steer angle is steerSize times inputSteer, which lies in -1..1, so a steerSize of 7
        // allows at most 7 degrees either way.
        this.FrontLeftWheel.steerAngle = this.steerSize * this.inputSteer;
        this.FrontRightWheel.steerAngle = this.steerSize * this.inputSteer;
    }

    /// <summary>
    /// Shifts up when rpm reaches MaxEngineRPM and down when it falls to MinEngineRPM, testing each
    /// ratio against the left front wheel's rpm only. With ratios {4,2,1}, wheel rpm 1000 and a max
    /// of 3000, the upward scan rejects index 0 (4000) and picks index 1 (2000). A downshift picks
    /// the highest index whose product exceeds the minimum. If no index passes, the gear stays as
    /// it was.
    /// </summary>
    public virtual void ShiftGears()
    {
        int currentGear;
        if (this.EngineRPM >= this.MaxEngineRPM)
        {
            currentGear = this.CurrentGear;
            for (int index = 0; index < this.GearRatio.Length; ++index)
            {
                if (this.FrontLeftWheel.rpm * this.GearRatio[index] < this.MaxEngineRPM)
                {
                    currentGear = index;
                    break;
                }
            }

            this.CurrentGear = currentGear;
        }

        // The downshift test uses the EngineRPM value from before any upshift.
        if (this.EngineRPM > this.MinEngineRPM)
            return;
        currentGear = this.CurrentGear;
        for (int index = this.GearRatio.Length - 1; index >= 0; --index)
        {
            if (this.FrontLeftWheel.rpm * this.GearRatio[index] > this.MinEngineRPM)
            {
                currentGear = index;
                break;
            }
        }

        this.CurrentGear = currentGear;
    }

    public virtual void GetWaypoints()
    {
        UnityScript.Lang.Array childTransforms = (UnityScript.Lang.Array) this.waypointContainer.GetComponentsInChildren(typeof(Transform));
        // Drops the first entry, the container's own Transform, so only its children remain; they
        // keep hierarchy order, which is reversed if fcReverseAIPoints ran first.
        childTransforms.RemoveAt(0);
        if (this.reverseAiPoint)
            childTransforms.Reverse();
        this.waypoints = (Transform[]) childTransforms.ToBuiltin(typeof(Transform));
    }

    public virtual void randomWaypointPos()
    {
        // The integer Range excludes its upper bound, so the draw is -6..5. Values 0..2 become 2
        // and -2..-1 become -2, which keeps the offset at least 2 from zero; for example, 1
        // becomes 2 and -1 becomes -2.
        this.randomPos = UnityEngine.Random.Range(-6, 6);
        if (this.randomPos <= 2 && this.randomPos >= 0)
            this.randomPos = 2;
        if (this.randomPos < -2 || this.randomPos > 0)
            return;
        this.randomPos = -2;
    }

    public virtual void randomWaypointPosStart()
    {
        // Uses the same folding as randomWaypointPos, over -12..11.
        this.randomPos = UnityEngine.Random.Range(-12, 12);
        if (this.randomPos <= 2 && this.randomPos >= 0)
            this.randomPos = 2;
        if (this.randomPos < -2 || this.randomPos > 0)
            return;
        this.randomPos = -2;
    }

    public virtual void NavigateTowardsWaypoint()
    {
        // The target adds randomPos to the waypoint's x and z and to the car's own height, then
        // converts to local space, where +z is forward and +x is right.
        Vector3 localTarget =
            this.transform.InverseTransformPoint(new Vector3(
                this.waypoints[this.currentWaypoint].position.x + this.randomPos,
                this.transform.position.y + this.randomPos,
                this.waypoints[this.currentWaypoint].position.z + this.randomPos));
        // inputSteer is the sine of the angle to the target, so it lies in -1..1.
        this.inputSteer = localTarget.x / localTarget.magnitude;
        // A nearly straight target gets the forward share minus the steer as torque; for example,
        // a local target of (3,0,40) gives steer of about 0.075 and torque of about 0.92. In sharp
        // turns the car coasts above speed 30 and uses 0.9 below it.
        if (Mathf.Abs(this.inputSteer) < 0.4f)
            this.inputTorque = Mathf.Abs(localTarget.z / localTarget.magnitude - Mathf.Abs(this.inputSteer));
        else if (this.gameObject.rigidbody.velocity.magnitude > 30f)
            this.inputTorque = 0.0f;
        else
            this.inputTorque = 0.9f;
        // Within 30 units the car moves on to the next waypoint with a new offset, wrapping to
        // index 0 after the last one.
        if (localTarget.magnitude >= 30f)
            return;
        ++this.currentWaypoint;
        this.randomWaypointPos();
        if (this.currentWaypoint < this.waypoints.Length)
            return;
        this.currentWaypoint = 0;
    }

    /// <summary>
    /// Stopping takes effect at once and is set again after the delay; starting waits a random 0.1
    /// to 0.3 seconds, so cars released together pull away at slightly different times.
    /// </summary>
    public virtual IEnumerator startCanMove(bool _canMove)
    {
        if (!_canMove)
            this.canMove = _canMove;
        this.delayTime = UnityEngine.Random.Range(0.1f, 0.3f);
        yield return new WaitForSeconds(this.delayTime);
        this.canMove = _canMove;
    }

    /// <summary>
    /// Does nothing after stopCarAfterRace. If speed is still under 0.1 after 2.5 seconds, the car
    /// is placed on the previous waypoint with that waypoint's rotation; index 0 of 10 waypoints
    /// wraps to 9. The flag is cleared in both branches, so a later stop can trigger the reset
    /// again.
    /// </summary>
    public virtual IEnumerator resetCarPosition()
    {
        if (!this.endGame)
        {
            this.detectCanotMove = true;
            yield return new WaitForSeconds(2.5f);
            if (this.gameObject.rigidbody.velocity.magnitude < 0.1f)
            {
                int previousWaypoint = (this.currentWaypoint - 1 + this.waypoints.Length) % this.waypoints.Length;
                this.transform.position = this.waypoints[previousWaypoint].position;
                this.transform.rotation = this.waypoints[previousWaypoint].rotation;
                this.detectCanotMove = false;
            }
            else
                this.detectCanotMove = false;
        }
    }

    public virtual void fcDestroyCarsAfterRace()
    {
        // Destroy removes the object at the end of the current frame.
        Destroy(this.gameObject);
    }


    public virtual void fcAsingWaypoints(Transform _waypoint)
    {
        // Has effect only when set before Start calls GetWaypoints.
        this.waypointContainer = _waypoint.gameObject;
    }

    public virtual void stopCarAfterRace()
    {
        // endGame stops resetCarPosition from moving the car, and a kinematic body ignores forces
        // and skips the airborne branch in FixedUpdate.
        this.endGame = true;
        this.gameObject.rigidbody.isKinematic = true;
    }

    public virtual void fcReverseAIPoints()
    {
        // Like fcAsingWaypoints, this must run before Start for the order to be reversed.
        this.reverseAiPoint = true;
    }
}
