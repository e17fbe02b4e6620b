using UnityEngine;

public class CaveMusicTrigger : MonoBehaviour
{
	GameManager gm;

	// Start is called before the first frame update
	void Start()
	{
		gm = GameManager.Instance;
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Calls CaveMusic on every physics step while the player stays inside.
	/// </summary>
	private void OnTriggerStay(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			Debug.Log("In Cave");
			gm.musicManager.CaveMusic();
		}
	}
}
