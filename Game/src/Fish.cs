/*
 * Runs one fish's life cycle against state shared through GameManager: idle, swimming, biting,
 * pulling and caught. FixedUpdate picks the state and does the physics work. StartSwim and Swim
 * drive idle wandering through a DOTween move around the spawn point. A random roll while the lure
 * is near and underwater switches to biting, and reaching the hook claims gm.currentFish and
 * starts pulling. Pulling alternates yank phases that drag the lure body and raise gm.tension, and
 * holding the rod with the lure out of water advances gm.fishSeq and marks the fish caught.
 * LateUpdate applies animation, audio and hook-following, and resets everything while deSpawned,
 * which Spawn sets once in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using InControl;

public class Fish : MonoBehaviour
{
    [Header("Stats")]
    public bool noMove;
    public string fishType;
    
    /// <summary>
    /// Start overwrites this from the matching FishData entry; Spawn then uses it as the
    /// probability of being despawned.
    /// </summary>
    [SerializeField]private float rarity;
    public float minMoveDistance;
    public float maxMoveDistance;
    public float maxHeight;
    public float minHeight;
    public float collisionOffset;
    public float rotationSpeed;

    public float minWaitTime;
    public float maxWaitTime;
    public float minSwimSpeed;
    public float maxSwimSpeed;

    public float minBiteSpeed;
    public float maxBiteSpeed;
    public float pickiness;
    public float catchDist;
    public float pullForce;

    public bool lureClose;
    public bool swimming;
    public bool biting;
    public bool pulling;
    public bool yanking;
    public bool caught;
    public bool deSpawned;


    [TextArea] public List<string> catchDialogue = new List<string>();
    [TextArea] public List<string> caughtDialogue = new List<string>();

    public float biteStrength = 1;
    public float minYankTime = 1;
    public float maxYankTime = 4;

    /// <summary>
    /// Divides the bite roll range, so higher values make bites more frequent.
    /// </summary>
    [Range(1, 5)] public float lureFactor = 1;

    [Header("References")]
    public LayerMask fishIgnore;
    public Animator fishAnim;
    public GameObject fishModel;

    /// <summary>
    /// Destination of the current swim tween; FixedUpdate turns the fish toward it while the tween
    /// runs.
    /// </summary>
    Vector3 currentTarget;
    /// <summary>
    /// Spawn position captured in Start; swim targets are chosen around it, and the fish snaps back
    /// here when despawned or when fishSeq drops to 0 mid-pull.
    /// </summary>
    Vector3 originalPos;

    float biteSpeed;

    /// <summary>
    /// True while StartSwim is waiting, so FixedUpdate does not start another wait coroutine on
    /// every physics step.
    /// </summary>
    bool waitingStarted;

    /// <summary>
    /// A null yankCo is the signal for the pulling branch to begin the next yank phase.
    /// </summary>
    Coroutine waitCo, yankCo;

    GameManager gm;
    AudioSource audioS;

    void Start()
    {
        gm = GameManager.Instance;
        audioS = GetComponent<AudioSource>();
        originalPos = transform.position;
        gm.activeFish.Add(this);

        // If several entries share the name, the last one wins; with no match the serialized
        // rarity is kept.
        foreach (FishData f in gm.fishData)
        {
            if (f.FishName == fishType)
            {
                rarity = f.Rarity;
            }
        }

        // Spawn reads gm.luckBonus and the looked-up rarity, so it must run after both are set.
        Spawn();
    }

    
    void LateUpdate()
    {
        // A despawned fish only hides its model; this component keeps running, so every frame
        // forces it back to a clean resting state.
        fishModel.SetActive(!deSpawned);

        if (deSpawned)
        {
            audioS.volume = 0;
            if (fishAnim != null)
            {
                fishAnim.SetBool("Swimming", false);
                fishAnim.SetBool("Pulling", false);
            }
           
            transform.position = originalPos;
            transform.rotation = Quaternion.identity;

            swimming = false;
            biting = false;
            pulling = false;
            yanking = false;
            caught = false;

            if (waitCo != null)
            {
                StopCoroutine(waitCo);
            }

            if (yankCo != null)
            {
                StopCoroutine(yankCo);
                yankCo = null;
            }

            waitCo = null;
            waitingStarted = false;
            // Stops any swim tween so it cannot carry the fish away from originalPos again.
            DOTween.Kill(transform);
        }
        else
        {
            // Restores full scale, undoing the shrink-to-zero tween started below once fishSeq
            // leaves 7 and 0.
            if (gm.fishSeq < 7)
            {
                transform.localScale = Vector3.one;
            }

            if (fishAnim != null)
            {
                fishAnim.SetBool("Swimming", (swimming || biting));
                fishAnim.SetBool("Pulling", pulling);
            }

            if (swimming || biting || pulling)
            {
                audioS.volume = 0.4f;
                if (pulling)
                {
                    audioS.pitch = 1;
                }
                else
                {
                    audioS.pitch = Random.Range(0.4f, 0.6f);
                }
            }
            else
            {
                audioS.volume = 0;
            }

            // At fishSeq 7 or 0, the claimed fish is pinned to fishHoldPos2 and shrunk over 0.39
            // s; the IsTweening check keeps the tween from restarting every frame.
            if (gm.fishSeq == 7 || gm.fishSeq == 0)
            {
                if (gm.currentFish == gameObject)
                {
                    if (!DOTween.IsTweening(transform))
                    {
                        transform.DOScale(Vector3.zero, 0.39f);
                    }
                    transform.position = gm.fishHoldPos2.position;
                    transform.rotation = gm.fishHoldPos2.rotation;

                }
            }

            // Once caught, the fish rides the hook and eases toward the lure's rotation at four
            // times rotationSpeed.
            if (caught && gm.fishSeq < 7)
            {
                transform.position = gm.currentHookPos;
                transform.rotation = Quaternion.Slerp(transform.rotation, gm.currentLureRot, rotationSpeed * 4 * Time.deltaTime);
            }

            if (pulling)
            {
                transform.position = gm.currentHookPos;

                if (gm.lureUnderwater)
                {

                    float bottomRot = 0;
                    RaycastHit hit;
                    if (Physics.Raycast(transform.position, Vector3.down, out hit, 2, fishIgnore))
                    {
                        // Chooses the height of the look target: InverseLerp(2, 0, distance) gives
                        // 0 when the ground is 2 units below and 1 when it is touching. For
                        // example, ground 1 unit below gives 0.5, halfway between the rod anchor's
                        // height and the fish's own. With no hit, bottomRot stays at world height
                        // 0.
                        bottomRot = Mathf.Lerp(gm.rodAnchorPoint.position.y, transform.position.y, Mathf.InverseLerp(2, 0, Vector3.Distance(transform.position, hit.point)));
                    }


                    Vector3 newPos = new Vector3(gm.rodAnchorPoint.position.x, bottomRot, gm.rodAnchorPoint.position.z);

                    // Facing the rod anchor makes -transform.forward, used for the pull force in
                    // FixedUpdate, point away from the rod.
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(newPos - transform.position), rotationSpeed * 4 * Time.deltaTime);
                }
                else
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation, gm.currentLureRot, rotationSpeed * 4 * Time.deltaTime);
                }
            }
        }
    }


    void FixedUpdate()
    {
        // Caught and despawned fish are positioned only by LateUpdate.
        if (caught || deSpawned)
        {
            return;
        }

        if (pulling)
        {

            // Landing: the lure has surfaced during a pull and the rod button is held, so the
            // sequence advances and the fish becomes caught.
            if (!gm.lureUnderwater && gm.fishSeq != 0 && Options.Instance.characterActions.UseRod.IsPressed)
            {
                gm.fishSeq += 1;
                pulling = false;
                yanking = false;
                caught = true;

                if (yankCo != null)
                {
                    StopCoroutine(yankCo);
                    yankCo = null;
                }

                return;
            }

            // A fishSeq of 0 during a pull means the fishing sequence was reset, so the fish lets
            // go and returns to its spawn point.
            if (gm.fishSeq == 0)
            {
                pulling = false;
                yanking = false;
                swimming = false;

                transform.position = originalPos;
                if (yankCo != null)
                {
                    StopCoroutine(yankCo);
                    yankCo = null;
                }

                return;
            }

            if (gm.lureUnderwater)
            {
                // Each SwitchYank flips yanking and lasts minYankTime–maxYankTime seconds (1–4 by
                // default), so strong and weak pulling alternate.
                if (yankCo == null)
                {
                    yankCo = StartCoroutine(SwitchYank(Random.Range(minYankTime, maxYankTime)));
                }

                if (yanking)
                {
                    // The force pushes opposite to the fish's facing at 100 × pullForce while
                    // yanking and 40 × otherwise. For example, pullForce 2 with a 0.02 s step
                    // gives 4 versus 1.6 per step.
                    gm.lureRB.AddForce(-transform.forward * pullForce * 100 * Time.fixedDeltaTime);

                    if (fishAnim != null)
                    {
                        fishAnim.SetFloat("PullSpeed", 2);
                    }

                    // Tension grows only while yanking, scaled by how far UseRod is pressed and by
                    // biteStrength. GameManager skips its decay in the same case.
                    gm.tension += gm.characterActions.UseRod.Value * biteStrength * Time.fixedDeltaTime;
                }
                else
                {
                    gm.lureRB.AddForce(-transform.forward * pullForce * 40 * Time.fixedDeltaTime);

                    if (fishAnim != null)
                    {
                        fishAnim.SetFloat("PullSpeed", 0.4f);
                    }

                }
            }


            return;
        }

        if (biting)
        {
            // Another fish has already claimed the hook, so this one abandons its bite.
            if (gm.currentFish != null)
            {
                biting = false;
                pulling = false;
                if (waitCo != null)
                {
                    StopCoroutine(waitCo);
                }
                waitCo = null;
                waitingStarted = false;
                return;

            }

            // Within catchDist the fish claims the hook. fishInitialBitePoint records where the
            // bite happened.
            if (Vector3.Distance(transform.position, gm.currentHookPos) <= catchDist && gm.currentFish == null)
            {
                gm.fishInitialBitePoint = transform.position;
                gm.currentFish = gameObject;
                pulling = true;
                biting = false;

                if (waitCo != null)
                {
                    StopCoroutine(waitCo);
                }
                waitCo = null;
                waitingStarted = false;
                
            }
            else if (!lureClose || !gm.lureUnderwater || gm.currentFish != null)
            {
                // The bite also ends if the lure leaves this fish's trigger or surfaces.
                biting = false;

                if (waitCo != null)
                {
                    StopCoroutine(waitCo);
                }
                waitCo = null;
                waitingStarted = false;
            }
        

            if (!noMove)
            {
                // Using biteSpeed / distance as the Lerp fraction moves about biteSpeed units per
                // second at any range. For example, biteSpeed 2, distance 4 and a 0.02 s step give
                // t = 0.01, which moves 0.04 units.
                transform.position = Vector3.Lerp(transform.position, gm.currentHookPos, (biteSpeed / Vector3.Distance(transform.position, gm.currentHookPos)) * Time.fixedDeltaTime);
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(gm.currentHookPos - transform.position), rotationSpeed * Time.fixedDeltaTime);
            }
            

            return;
        }

        // Rerolled on every non-biting step, so the roll taken just before a bite starts sets its
        // approach speed.
        biteSpeed = Random.Range(minBiteSpeed, maxBiteSpeed);

        if (swimming)
        {
            // Swimming ends when the DOMove tween finishes.
            if (!DOTween.IsTweening(transform))
            {
                swimming = false;
            }
            else
            {
                if (!noMove)
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(currentTarget - transform.position), rotationSpeed * Time.fixedDeltaTime);
                }

            }
        }
        else
        {
            if (!noMove)
            {
                // When not swimming, pitch is removed so the fish levels out, at a fifth of
                // rotationSpeed.
                Vector3 flatForward = transform.forward;
                flatForward.y = 0;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(flatForward), rotationSpeed * 0.2f * Time.fixedDeltaTime);
            }
            
        }

        if (lureClose && gm.lureUnderwater && gm.currentFish == null)
        {
            // The roll range shrinks as lure appeal grows. With pickiness 0.5 the base is 50;
            // reeling with lureFactor 1 and attractiveness 2 gives 25, about a 1-in-25 bite chance
            // per physics step. Not reeling, the extra 0.4 factor gives 62.5, which the clamp caps
            // at 50. Zero attractiveness gives infinity, which is also capped.
            float chance =  pickiness*100;
            if (gm.reeling)
            {
                chance = chance / (lureFactor * gm.attractiveness);
            }
            else
            {
                chance = chance / (lureFactor * gm.attractiveness * 0.4f);
            }

            chance = Mathf.Clamp(chance, 0, pickiness * 100);

            if ((int)Random.Range(0, chance) == 0)
            {
                biting = true;
                swimming = false;

                if (waitCo != null)
                {
                    StopCoroutine(waitCo);
                }

                // Stops the swim tween so it does not fight the bite approach.
                if (DOTween.IsTweening(transform))
                {
                    DOTween.Kill(transform);
                }
            }
            else
            {
                if (!swimming && !waitingStarted)
                {
                    waitCo = StartCoroutine(StartSwim());
                }
            }
        }
        else
        {
            if (!swimming && !waitingStarted)
            {
                waitCo = StartCoroutine(StartSwim());
            }
        }
    }

    /// <summary>
    /// Together with OnTriggerExit, this keeps lureClose true while a collider tagged "Lure" is
    /// inside this fish's trigger.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Lure"))
        {
            lureClose = true;

        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Lure"))
        {
            lureClose = false;
        }
    }

    /// <summary>
    /// Flips yanking immediately and holds it for waitTime. Clearing yankCo afterwards lets
    /// FixedUpdate start the next phase.
    /// </summary>
    IEnumerator SwitchYank(float waitTime)
    {
        yanking = !yanking;
        yield return new WaitForSeconds(waitTime);
        yankCo = null;
    }

    /// <summary>
    /// Waits a random minWaitTime–maxWaitTime seconds before swimming; waitingStarted blocks
    /// duplicate waits meanwhile.
    /// </summary>
    IEnumerator StartSwim()
    {
        waitingStarted = true;
        yield return new WaitForSeconds(Random.Range(minWaitTime, maxWaitTime));
        waitingStarted = false;
        Swim();
    }

    void Swim()
    {
        swimming = true;
        Vector3 targetPos = RandomSwimPos();
        float speed = Random.Range(minSwimSpeed, maxSwimSpeed);
        // The duration is 1 / speed regardless of distance, so speed 0.5 takes 2 seconds.
        transform.DOMove(targetPos, 1 / speed);
        currentTarget = targetPos;
    }

    /// <summary>
    /// Picks a random direction of length minMoveDistance–maxMoveDistance from originalPos, not
    /// from the current position. If a 0.1-radius sphere cast against fishIgnore hits, the target
    /// is pulled back collisionOffset toward the origin. The height is then clamped to
    /// minHeight–maxHeight.
    /// </summary>
    Vector3 RandomSwimPos()
    {

        float distance = Random.Range(minMoveDistance, maxMoveDistance);

        Vector3 direction = Random.onUnitSphere * distance;

        Vector3 finalTarget;
        RaycastHit hit;
        if (Physics.SphereCast(originalPos, 0.1f,direction, out hit, distance, fishIgnore))
        {
            finalTarget = hit.point + (Vector3.Normalize(originalPos - hit.point) * collisionOffset);
        }
        else
        {
            finalTarget = (originalPos + direction);
        }

        finalTarget = new Vector3(finalTarget.x, Mathf.Clamp(finalTarget.y, minHeight, maxHeight), finalTarget.z);

        return finalTarget;
    }

    /// <summary>
    /// rarity − luckBonus, clamped to 0–1, is the chance of being despawned. For example, rarity
    /// 0.7 with luckBonus 0.2 gives a 50% chance, and a result of 0 always spawns.
    /// </summary>
    public void Spawn()
    {
        float chance = rarity - gm.luckBonus;
        chance = Mathf.Clamp01(chance);
        if (Random.value >= chance)
        {
            deSpawned = false;

        }
        else
        {
            deSpawned = true;
        }
    }
}
