/*
 * Moves a jointed player rig in hopping steps driven by GoKit tweens. Each step tweens the height
 * and currentPosition properties, and Update copies them onto the handle and the player root.
 * GoToDirection, GoToTarget, Jump and GoIdle set a state and step parameters, then call Move,
 * which calls TakeAStep. When a step lands, StepComplete calls TakeAStepImmediately, which reads
 * the current state to take another step or to finish. Finishing calls GoIdle and raises
 * OnTargetReached or OnDirectionTaskCompleted. A new order given mid-step changes the fields at
 * once but takes effect when the current step lands.
 */
using UnityEngine;
using System;
using System.Collections;

public class PlayerMovementController : MonoBehaviour {

    public Rigidbody head;

    private ConfigurableJoint neck;
    private Rigidbody body;
    private ConfigurableJoint ankle;
    private Transform handle;
    private Transform playerTransform;
    private GoTween jumpTween;
    private GoTween movementTween;
    [HideInInspector]
    public PlayerState state;
    public event Action OnTargetReached = delegate { };
    public event Action OnDirectionTaskCompleted = delegate { };

    public float height
    {
        get;
        set;
    }

    public Vector3 targetPosition
    {
        get;
        set;
    }

    public Vector3 currentPosition
    {
        get;
        set;
    }

    /// <summary>
    /// Squared half of one step's length; Move sets it. For example, speed 2 and bumpDuration 0.4
    /// give a 0.8 step, half 0.4, stored as 0.16.
    /// </summary>
    float semiStepDistanceSqr = 0;
    Vector3 direction;
    private float movementSpeed;
    private float bumpHeight;
    private float bumpDuration;
    private int remainingNumberOfSteps;
    private bool isGrounded = true;

    /// <summary>
    /// True once the root is within half a step of targetPosition, so one more full step would
    /// overshoot.
    /// </summary>
    public bool isReachedTarget
    {
        get
        {
            if ((targetPosition - playerTransform.position).sqrMagnitude < semiStepDistanceSqr)
            {
                return true; 
            }    
            return false;
        }
    }

    public bool isReachedTargetExactly
    {
        get
        {
            if ((targetPosition - playerTransform.position).sqrMagnitude < 0.00000001f)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Walks the joint chain from head to neck, body, ankle and handle, and takes the handle's
    /// parent as the player root, so head must be assigned and every joint connected. Both
    /// positions start at the root so Update does not snap it.
    /// </summary>
    void Start()
    {
        neck = head.GetComponent<ConfigurableJoint>();
        neck.autoConfigureConnectedAnchor = false;
        body = neck.connectedBody;
        ankle = body.GetComponent<ConfigurableJoint>();
        handle = ankle.connectedBody.transform;
        playerTransform = handle.parent;

        targetPosition = playerTransform.position;
        currentPosition = playerTransform.position;
    }

    private float lastHeight;
    /// <summary>
    /// Tweens write only these properties, so this is where their values reach the transforms;
    /// small differences are ignored to avoid needless writes.
    /// </summary>
    void Update()
    {
        if ((playerTransform.position - currentPosition).sqrMagnitude > 0.00001f)
        {
            playerTransform.position = currentPosition;
        }
        if (Mathf.Abs(height - lastHeight) > 0.00001f)
        {
            // Height offsets the handle straight up in the root's local space.
            handle.localPosition = Vector3.up * height;
            lastHeight = height;
        }
    }

    public void GoToDirection(Vector3 direction, int totalNumberOfSteps = 9000, float movementSpeed = 2, float bumpHeight = .3f, float bumpDuration = .4f)
    {
        state = PlayerState.MovingToDirection;
        // The default of 9000 steps keeps walking in practice until another order replaces this
        // one.
        remainingNumberOfSteps = totalNumberOfSteps;
        direction.y = 0;
        Move(direction, movementSpeed, bumpHeight, bumpDuration);
    }

    public void GoToTargetInTime(Vector3 target, float travelDuration = 1, float bumpHeight = .12f, float bumpDuration = .23f)
    {
        float dist = (target - playerTransform.position).magnitude;
        // Speed is distance over duration, but never below 6: a target 3 units away with a
        // duration of 1 gives 3, clamped up to 6, so close targets are reached sooner than asked.
        GoToTarget(target, Mathf.Clamp(dist / travelDuration, 6, 99999), bumpHeight, bumpDuration);
    }

    public void GoToTargetInTimeExact(Vector3 target, float travelDuration = 1, float bumpHeight = .12f, float bumpDuration = .23f)
    {
        float dist = (target - playerTransform.position).magnitude;
        GoToTargetExact(target, Mathf.Clamp(dist / travelDuration, 6, 99999), bumpHeight, bumpDuration);
    }

    bool isGoingToTargetExactly = false;
    bool isTakingExactStep = false;
    public void GoToTarget(Vector3 target, float movementSpeed = 1, float bumpHeight = .12f, float bumpDuration = .23f)
    {
        state = PlayerState.MovingToTarget;
        isGoingToTargetExactly = false;
        targetPosition = target;
        // The direction is fixed here; later steps keep it and do not aim again.
        Vector3 direction = (targetPosition - playerTransform.position).normalized;
        direction.y = 0;

        Move(direction, movementSpeed, bumpHeight, bumpDuration);
    }

    public void GoToTargetExact(Vector3 target, float movementSpeed = 1, float bumpHeight = .12f, float bumpDuration = .23f)
    {
        state = PlayerState.MovingToTarget;
        isGoingToTargetExactly = true;
        targetPosition = target;
        Vector3 direction = (targetPosition - playerTransform.position).normalized;
        direction.y = 0;

        Move(direction, movementSpeed, bumpHeight, bumpDuration);
    }

    public void Jump(Vector3 direction, float bumpHeight = 3, float bumpDuration = 0.6f)
    {
        state = PlayerState.Jumping;
        // A minimum upward part of 0.1 keeps the later division by direction.y from being zero.
        direction.y = Mathf.Clamp(direction.y, 0.1f, 9000);
        direction.Normalize();
        Vector3 horizontalDirection = direction;
        horizontalDirection.y = 0;
        float xzMagnitude = horizontalDirection.magnitude;
        float distanceMultiplier = 0;
        if (xzMagnitude > 0.001f)
        {
            // Average upward speed over the rise, and the horizontal speed is scaled to match the
            // direction's slope. With (1,1,0), height 3 and duration 0.6: hInAir is 10 and
            // distanceMultiplier is 10, so one step covers 0.6 × 10 × 0.707, about 4.24 units.
            float hInAir = bumpHeight / (bumpDuration * 0.5f);
            distanceMultiplier = xzMagnitude * hInAir / direction.y;
        }
        // A jump is a single hop, taken as a direction task of one step, and movement then stops.
        remainingNumberOfSteps = 1;
        Move(horizontalDirection, distanceMultiplier, bumpHeight, bumpDuration);
    }

    public void GoIdle()
    {
        state = PlayerState.Idle;
        idleStartPosition = currentPosition;
        remainingNumberOfSteps = 0;
        // Only an object named exactly "Defender" keeps wandering while idle; others stand still.
        if (name == "Defender")
        {
            TakeIdleStep();
        }
    }

    private void TakeIdleStep()
    {
        // Integer Range excludes its maximum, so this is 1 or 2 steps.
        remainingNumberOfSteps = UnityEngine.Random.Range(1, 3);
        // Aims at a random point one unit from idleStartPosition. The offset is not normalized, so
        // each step's length follows the distance to that point.
        Move(idleStartPosition + Utils.ToVec3XZ(UnityEngine.Random.insideUnitCircle.normalized) - currentPosition, UnityEngine.Random.Range(0.5f, 1.3f), UnityEngine.Random.Range(0.1f, 0.16f), UnityEngine.Random.Range(0.2f, 0.3f));
    }
    Vector3 idleStartPosition;

    void Move(Vector3 direction, float movementSpeed, float bumpHeight, float bumpDuration)
    {
        // Step length is speed × bumpDuration; half of it is squared to compare with sqrMagnitude.
        semiStepDistanceSqr = movementSpeed * bumpDuration * 0.5f;
        semiStepDistanceSqr *= semiStepDistanceSqr;

        this.direction = direction;
        // Any new order cancels a pending exact correction step.
        isTakingExactStep = false;
        this.movementSpeed = movementSpeed;
        this.bumpHeight = bumpHeight;
        this.bumpDuration = bumpDuration;

        TakeAStep();
    }

    void Step()
    {
        // The height rises and falls through a ping-pong of two iterations, lasting 0.8 to 1.0
        // times bumpDuration with a random peak, so the hop can land before the position tween
        // ends.
        Go.to(this, UnityEngine.Random.Range(bumpDuration * 0.4f, bumpDuration * 0.5f), new GoTweenConfig().floatProp("height", 
            UnityEngine.Random.Range(bumpHeight * 0.8f, bumpHeight * 1.25f), false).setIterations(2, GoLoopType.PingPong).setEaseType(GoEaseType.CircOut));
        // The move runs the full bumpDuration from the current root position, and only its
        // completion continues the sequence.
        Go.to(this, bumpDuration, new GoTweenConfig().vector3Prop("currentPosition",
            playerTransform.position + bumpDuration * movementSpeed * direction, false).onComplete(StepComplete));
        isGrounded = false;
    }

    void StepComplete(AbstractGoTween tween)
    {
        isGrounded = true;
        // The landing takes the next step itself, so a waiting TakeAStepRoutine would take a second one.
        StopCoroutine("TakeAStepRoutine");
        TakeAStepImmediately();
    }

    /// <summary>
    /// If already grounded, the loop is skipped and the step is taken in the same call; otherwise
    /// it waits frame by frame for the landing.
    /// </summary>
    IEnumerator TakeAStepRoutine()
    {
        while (!isGrounded)
        {
            yield return null;
        }
        TakeAStepImmediately();
    }

    void TakeAStep()
    {
        // The coroutine is started and stopped by name because StopCoroutine by string only stops
        // coroutines started by string; restarting keeps a single waiter.
        StopCoroutine("TakeAStepRoutine");
        StartCoroutine("TakeAStepRoutine");
    }

    void TakeAStepImmediately()
    {
        switch (state)
        {
            case PlayerState.Jumping:
            case PlayerState.MovingToDirection:
                if (remainingNumberOfSteps > 0)
                {
                    remainingNumberOfSteps--;
                    Step();
                }
                else
                {
                    GoIdle();
                    OnDirectionTaskCompleted();
                }
                break;
            case PlayerState.MovingToTarget:
                // The previous step was the exact correction, so it has landed on the target.
                if (isTakingExactStep)
                {
                    isTakingExactStep = false;
                    GoIdle();
                    OnTargetReached();
                }
                else
                {
                    if (isReachedTarget)
                    {
                        if (isGoingToTargetExactly)
                        {
                            if (!isTakingExactStep)
                            {
                                if (isReachedTargetExactly)
                                {
                                    GoIdle();
                                    OnTargetReached();
                                }
                                else
                                {
                                    isTakingExactStep = true;
                                    remainingNumberOfSteps = 1;
                                    Vector3 direction = targetPosition - playerTransform.position;
                                    float dist = direction.magnitude;
                                    direction /= dist;
                                    // The speed is chosen so one step of bumpDuration covers
                                    // exactly the remaining distance.
                                    movementSpeed = dist / bumpDuration;
                                    this.direction = direction;
                                    Step();
                                }
                            }
                        }
                        else
                        {
                            GoIdle();
                            OnTargetReached();
                        }
                    }
                    else
                    {
                        // Still farther than half a step: keep stepping in the original direction.
                        Step();
                    }
                }
                break;
            case PlayerState.Idle:
                if (remainingNumberOfSteps > 0)
                {
                    remainingNumberOfSteps--;
                    Step();
                }
                else if (name == "Defender")
                {
                    // A Defender with no steps left picks a new random point, so wandering never
                    // ends on its own.
                    TakeIdleStep();
                }
                break;
        }
    }
}
