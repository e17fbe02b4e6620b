/*
 * Runs the fishing rod as a stage machine on gm.fishSeq, a value it shares with GameManager and
 * other components. Update turns rod input into the step from idle to aiming and then to casting
 * or back to idle, and starts the landing at stage 4. FixedUpdate places the lure for each stage
 * and lets physics move it only in the water stage, where InWater reels, sinks, snaps the line or
 * ends the cast. Land plays the catch dialogues, records the fish and returns the stage to 0.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Drives the rod through gm.fishSeq: 0 idle, 1 aiming, 2 casting, 3 lure in water, 4 to 7 the
/// caught fish and its dialogues.
/// </summary>
public class FishingController : MonoBehaviour
{
    public GameObject placementArrow;
    public LayerMask aimLayers;
    public float castTime = 1;
    public float castHeight = 2;
    public float sinkSpeed = 0.5f;
    public float reelSpeed = 3;
    public float reelReach = 1;

    GameManager gm;
    Options opt;
    Vector3 castStart;
    Vector3 aimPoint;
    float castTimer;

    void Start()
    {
        gm = GameManager.Instance;
        opt = Options.Instance;
    }

    void Update()
    {
        // WasPressed, not IsPressed, so a button still held when a cast ends does not start a new
        // aim at once.
        if (gm.fishSeq == 0 && gm.characterActions.UseRod.WasPressed && !gm.freezePlayer && !gm.readingText && !opt.loadingScene)
        {
            gm.fishSeq = 1;
        }

        if (gm.fishSeq == 1)
        {
            Aim();

            // Releasing the button ends aiming: a valid aim commits the cast from the rod anchor's
            // current position and restarts the timer, otherwise the aim is dropped.
            if (!gm.characterActions.UseRod.IsPressed)
            {
                if (gm.validAim)
                {
                    castStart = gm.rodAnchorPoint.position;
                    castTimer = 0;
                    gm.fishSeq = 2;
                }
                else
                {
                    gm.fishSeq = 0;
                }
            }
        }

        placementArrow.SetActive(gm.fishSeq == 1);

        if (gm.fishSeq == 4)
        {
            StartCoroutine(Land(gm.currentFish.GetComponent<Fish>()));
        }
    }

    void FixedUpdate()
    {
        Transform lure = gm.lureRB.transform;
        gm.reeling = gm.fishSeq == 3 && gm.characterActions.UseRod.IsPressed;
        // Only the water stage is simulated; in every other stage the lure is kinematic with its
        // velocity cleared and is placed by hand below.
        gm.lureRB.isKinematic = gm.fishSeq != 3;
        if (gm.lureRB.isKinematic)
        {
            gm.lureRB.velocity = Vector3.zero;
        }

        if (gm.fishSeq < 2)
        {
            lure.position = gm.rodAnchorPoint.position;
        }
        else if (gm.fishSeq == 2)
        {
            // Past the aim point the arc keeps falling, so the lure goes on into the water.
            castTimer += Time.fixedDeltaTime;
            float t = castTimer / castTime;
            // A straight line from castStart to aimPoint plus the parabola 4·h·t·(1−t), which is 0
            // at both ends and castHeight at t = 0.5; with castHeight 2 the lure is 2 units above
            // the midpoint halfway through castTime.
            lure.position = castStart + (aimPoint - castStart) * t + Vector3.up * castHeight * 4 * t * (1 - t);

            if (gm.lureUnderwater)
            {
                gm.fishSeq = 3;
            }
        }
        else if (gm.fishSeq == 3)
        {
            InWater(lure);
        }
        else
        {
            lure.position = gm.fishHoldPos.position;
            lure.rotation = gm.fishHoldPos.rotation;
        }
    }

    void Aim()
    {
        Transform cam = Camera.main.transform;
        RaycastHit hit;
        if (Physics.Raycast(cam.position, cam.forward, out hit, gm.maxDistance, aimLayers))
        {
            aimPoint = hit.point;
            // Only a hit on layer 4 is a valid target; a hit on another layer in aimLayers still
            // moves the arrow.
            gm.validAim = hit.collider.gameObject.layer == 4;
        }
        else
        {
            aimPoint = cam.position + cam.forward * gm.maxDistance;
            gm.validAim = false;
        }

        placementArrow.transform.position = aimPoint;
    }

    void InWater(Transform lure)
    {
        Vector3 pos = lure.position;
        // Depth below the point where the lure entered the water, 0 while it is above the water.
        gm.currentDepth = gm.lureUnderwater ? gm.lureEntrancePoint.y - pos.y : 0;

        if (gm.reeling)
        {
            // Reel speed scales with UseRod.Value, so a half-pulled trigger reels at half speed.
            pos = Vector3.MoveTowards(pos, gm.rodAnchorPoint.position, reelSpeed * gm.characterActions.UseRod.Value * Time.fixedDeltaTime);
        }
        else if (gm.lureUnderwater && gm.currentDepth < gm.maxDepth)
        {
            // Sinks at weight × sinkSpeed per second, floored at maxDepth below the entry point;
            // weight 2 and sinkSpeed 0.5 drop 0.02 per 0.02 s step.
            pos.y = Mathf.Max(pos.y - gm.weight * sinkSpeed * Time.fixedDeltaTime, gm.lureEntrancePoint.y - gm.maxDepth);
        }

        lure.position = pos;

        if (gm.currentFish != null && gm.tension >= 2)
        {
            // The line snaps: the fish lets go when it sees fishSeq back at 0.
            Debug.Log("Line snapped");
            gm.currentFish = null;
            gm.tension = 0;
            gm.fishSeq = 0;
        }
        else if (gm.currentFish == null && Vector3.Distance(pos, gm.rodAnchorPoint.position) < reelReach)
        {
            gm.fishSeq = 0;
        }
    }

    IEnumerator Land(Fish fish)
    {
        gm.StartDialogue(fish.catchDialogue, true);
        // Each wait holds the coroutine until that dialogue is dismissed, so the second starts
        // only after the first.
        yield return new WaitUntil(() => !gm.readingText);
        gm.StartDialogue(fish.caughtDialogue, true);
        yield return new WaitUntil(() => !gm.readingText);
        gm.fishSeq = 7;
        // Fish shrinks itself at fishHoldPos2 meanwhile.
        yield return new WaitForSeconds(0.4f);

        // heldFish gains an entry per catch, duplicates included, while caughtFish keeps each type
        // once.
        gm.heldFish.Add(fish.fishType);
        if (!gm.caughtFish.Contains(fish.fishType))
        {
            gm.caughtFish.Add(fish.fishType);
        }

        fish.deSpawned = true;
        gm.currentFish = null;
        gm.fishSeq = 0;
    }
}
