/*
 * Moves a camera rig onto a followed target, turns it from stick and mouse input and keeps each
 * child camera out of geometry. Update places the rig, then rotates it: it copies the player's
 * rotation once fishSeq reaches 4, and skips rotation while the player is frozen. Update then runs
 * the collision pass. LateUpdate places the rig again after every Update has moved the target.
 */
using HauntedPSX.RenderPipelines.PSX.Runtime;
using UnityEngine;

public class CameraController : MonoBehaviour
{
	public Transform follow;
	public Transform[] camTargets;

	public Transform[] cams;
	public float collisionOffset;

	public LayerMask camIgnore;
	public float aimingMultiplier;
	public float lureMultiplier;

	public float camRotSpeed;

	public Vector2 clampAngles;
	public Vector3 rotationAngles;

	public float vertOffset;

	GameManager gm;

	// Start is called before the first frame update
	void Start()
	{
		gm = GameManager.Instance;
	}

	// Update is called once per frame
	void Update()
	{
		this.transform.position = follow.transform.position + new Vector3(0, vertOffset, 0);

		//for the ending scene
		if (gm.fishSeq >= 4)
		{
			this.transform.eulerAngles = gm.player.transform.eulerAngles;
			rotationAngles = this.transform.eulerAngles;
		}
		else if (!gm.freezePlayer)
			Rotate();

		Collide();
	}

	private void LateUpdate()
	{
		this.transform.position = follow.transform.position + new Vector3(0, vertOffset, 0);
	}

	void Rotate()
	{
		float aimingmod;
		// fishSeq can't be both 1 and 3, so the combined multiplier is aimingMultiplier,
		// lureMultiplier or 1.
		if (gm.fishSeq == 1)
		{
			aimingmod = aimingMultiplier;
		}
		else
			aimingmod = 1f;

		float lurePhase;
		if (gm.fishSeq == 3)
		{
			lurePhase = lureMultiplier;
		}
		else
			lurePhase = 1f;


		// Stick input is scaled by frame time but mouse input is not. Pitch is clamped to
		// clampAngles while yaw is left unbounded.
		rotationAngles.x += gm.characterActions.MoveY2 * (aimingmod * lurePhase) * 100 * camRotSpeed * Time.deltaTime;
		rotationAngles.x += gm.characterActions.MouseY * (aimingmod * lurePhase) * 2 * camRotSpeed;
		rotationAngles.x = Mathf.Clamp(rotationAngles.x, clampAngles.x, clampAngles.y);

		rotationAngles.y += gm.characterActions.MoveX2 * (aimingmod * lurePhase) * 100 * camRotSpeed * Time.deltaTime;
		rotationAngles.y += gm.characterActions.MouseX * (aimingmod * lurePhase) * 2 * camRotSpeed;


		this.transform.eulerAngles = rotationAngles;
	}

	void Collide()
	{
		for (int i = 0; i < cams.Length; i++)
		{
			Vector3 dir = camTargets[i].position - this.transform.position;
			RaycastHit hit;

			// camTargets must be at least as long as cams. The ray stops at the target, so only
			// layers in camIgnore that lie between the rig and the target move the camera, which
			// then sits at the hit point shifted collisionOffset along its own forward.
			if (Physics.Raycast(this.transform.position, dir, out hit, Vector3.Distance(this.transform.position, camTargets[i].position), camIgnore))
			{
				cams[i].position = hit.point + (cams[i].forward * collisionOffset);
			}
			else
			{
				cams[i].position = camTargets[i].position;
			}
		}
	}
}
