/*
 * Draws debug rays along the chain of nodes. For each consecutive pair it casts from the first
 * node toward the second; only if that ray hits, it also casts back from the second node. Each
 * hit's surface normal is drawn, in red for the forward ray and blue for the return ray.
 */
using UnityEngine;

public class CornerCheckTest : MonoBehaviour
{
    public Transform[] nodes;

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < nodes.Length-1; i++)
        {
            Vector3 startPoint = nodes[i].position;
            Vector3 endPoint = nodes[i + 1].position;
            float distance = Vector3.Distance(startPoint, endPoint);

            RaycastHit hit1;
            if (Physics.Raycast(startPoint, endPoint - startPoint, out hit1, distance))
            {
                Debug.DrawRay(hit1.point, hit1.normal, Color.red);

                RaycastHit hit2;
                if (Physics.Raycast(endPoint, startPoint - endPoint, out hit2, distance))
                {
                    Debug.DrawRay(hit2.point, hit2.normal, Color.blue);

                }
            }
        }
    }
}
