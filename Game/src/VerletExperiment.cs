/*
 * Simulates a line as a chain of Verlet nodes and draws it with a LineRenderer. Each LateUpdate
 * integrates the free nodes once, then runs the distance constraint iterations times; this pins
 * node 0 to pinPosition and, if endAnchor is set, the last node to it. The nodes feed the line
 * points. The last point is then overridden by endAnchor or the bobber, and the first by
 * pinPosition. A final pass only draws debug rays where segments cross colliders.
 */
using UnityEngine;

public class VerletNode
{
    //Position is used for the updated position
    public Vector3 position;
    //Used to constantly update node transform
    public Vector3 oldPosition;

    public VerletNode(Vector3 startPos)
    {
        //Starts out as the same as old position
        position = startPos;
        oldPosition = startPos;
    }
}

public class VerletExperiment : MonoBehaviour
{
    public int iterations = 80;
    public int totalNodes = 40;
    public float nodeDistance = .1f;
    public Vector3 gravity;
    private VerletNode[] nodes;
    public Transform pinPosition;
    public LayerMask groundIgnore;
    public bool groundDetector;
    public LineRenderer renderTarget;
    public Transform bobber;
    public Quaternion bobberRot;
    public Transform endAnchor;

    void Start()
    {
        // Nodes start in a column below this object, nodeDistance apart; for example, 40 nodes at
        // 0.1 span 3.9 units.
        nodes = new VerletNode[totalNodes];

        Vector3 startPos = transform.position;

        for (int i = 0; i < totalNodes; i++)
        {
            nodes[i] = new VerletNode(startPos);
            startPos.y -= nodeDistance;
        }

        // positionCount bounds the copy loop in LateUpdate, so it must not exceed the node count.
        renderTarget.positionCount = totalNodes;
    }

    void LateUpdate()
    {
        Simulate();

        for (int i = 0; i < iterations; i++)
        {
            ApplyConstraints();
        }

        for (int i = 0; i < renderTarget.positionCount; i++)
        {
            renderTarget.SetPosition(i, nodes[i].position);

            if ((i == renderTarget.positionCount - 1) && (bobber != null))
            {
                bobber.position = nodes[i].position;
                // Needs at least three nodes; zeroing the local y angle afterwards lets the bobber
                // tilt toward the line without yawing.
                bobber.LookAt(nodes[i - 2].position);
                bobber.localEulerAngles = new Vector3(bobber.localEulerAngles.x, 0f, bobber.localEulerAngles.z);
            }
        }

        if (endAnchor != null)
        {
            renderTarget.SetPosition(renderTarget.positionCount - 1, endAnchor.position);
        }


        // Applied after the endAnchor override, so when both are set the bobber's position wins
        // for the last point.
        if (bobber != null)
        {
            renderTarget.SetPosition(renderTarget.positionCount - 1, bobber.position);
        }

        if (pinPosition != null)
        {
            renderTarget.SetPosition(0, pinPosition.position);
        }

        for (int i = 0; i < nodes.Length - 1; i++)
        {
            Vector3 A = nodes[i].position;
            Vector3 B = nodes[i + 1].position;

            // calculate distance between points
            float distance = Vector3.Distance(A, B);

            // Raycast from A to B
            if (Physics.Raycast(A, B - A, out RaycastHit hit, distance))
            {
                // Draw a debugging line at the hit point.
                Debug.DrawRay(hit.point, hit.normal, Color.red);

                // Raycast from B to A
                if (Physics.Raycast(B, A - B, out RaycastHit backHit, distance))
                {
                    Debug.DrawRay(backHit.point, backHit.normal, Color.blue);
                }
            }
        }
    }

    /// <summary>
    /// Verlet step: pos += (pos - old) + gravity * deltaTime * deltaTime / fixedDeltaTime, so the
    /// rope falls alike at any frame rate. Node 0 is never integrated, and the last node is also
    /// skipped while endAnchor is set.
    /// </summary>
    void Simulate()
    {
        for (int i = 0; i < nodes.Length; i++)
        {
            VerletNode node = nodes[i];

            Vector3 current = node.position;

            if (endAnchor == null)
            {
                if (i != 0)
                {
                    if (groundDetector)
                    {
                        Vector3 prevPoint = node.position;
                        node.position += node.position - node.oldPosition + gravity * Time.deltaTime * Time.deltaTime / Time.fixedDeltaTime;

                        Debug.DrawRay(node.oldPosition + Vector3.up * 1f, Vector3.down);
                        // Casts a sphere of radius 0.1 downward from a metre above the old
                        // position, against the layers in groundIgnore.
                        if (Physics.SphereCast(node.oldPosition + Vector3.up * 1f, 0.1f, Vector3.down, out RaycastHit hit, Mathf.Infinity, groundIgnore))
                        {
                            // Within 0.2 of the ground, the step is cut to 70 percent of its
                            // length, like friction; for example, a move of 0.1 becomes 0.07.
                            if (Mathf.Abs(hit.point.y - node.position.y) < 0.2f)
                            {
                                node.position = Vector3.Lerp(prevPoint, node.position, 0.7f);
                            }

                            // Keeps the node at least 0.1 above the hit. Copying the clamped y
                            // into current makes next frame's vertical velocity zero, so a
                            // grounded node does not bounce.
                            node.position.y = Mathf.Clamp(node.position.y, hit.point.y + 0.1f, Mathf.Infinity);
                            current.y = node.position.y;
                        }
                    }
                    else
                        node.position += node.position - node.oldPosition + gravity * Time.deltaTime * Time.deltaTime / Time.fixedDeltaTime;
                }
            }
            else
            {
                // With an end anchor, the last node is placed by ApplyConstraints instead of being
                // integrated.
                if (i != 0 && i != nodes.Length - 1)
                {
                    if (groundDetector)
                    {
                        Vector3 prevPoint = node.position;
                        node.position += node.position - node.oldPosition + gravity * Time.deltaTime * Time.deltaTime / Time.fixedDeltaTime;

                        Debug.DrawRay(node.oldPosition + Vector3.up * 1f, Vector3.down);
                        if (Physics.SphereCast(node.oldPosition + Vector3.up * 1f, 0.1f, Vector3.down, out RaycastHit hit, Mathf.Infinity, groundIgnore))
                        {
                            if (Mathf.Abs(hit.point.y - node.position.y) < 0.2f)
                            {
                                node.position = Vector3.Lerp(prevPoint, node.position, 0.7f);
                            }

                            node.position.y = Mathf.Clamp(node.position.y, hit.point.y + 0.1f, Mathf.Infinity);
                            current.y = node.position.y;
                        }
                    }
                    else
                        node.position += node.position - node.oldPosition + gravity * Time.deltaTime * Time.deltaTime / Time.fixedDeltaTime;
                }
            }



            //Apply old position to node transformation
            node.oldPosition = current;
        }
    }

    /// <summary>
    /// Pulls each adjacent pair toward the rest length nodeDistance, moving each node half the
    /// error. For example, nodes 0.14 apart give difference (0.1 - 0.14) / 0.14, about -0.286, so
    /// each moves 0.02 toward the other.
    /// </summary>
    void ApplyConstraints()
    {
        for (int i = 0; i < nodes.Length - 1; i++)
        {
            VerletNode n1 = nodes[i];
            VerletNode n2 = nodes[i + 1];

            // pinPosition must be set here. Node 0 is snapped to it on every pass, and its old
            // position is synced so it carries no velocity.
            if (i == 0)
            {
                n1.position = pinPosition.position;
            }

            if (i + 1 == nodes.Length - 1 && endAnchor != null)
            {
                n2.position = endAnchor.position;
            }

            float dx = n1.position.x - n2.position.x;
            float dy = n1.position.y - n2.position.y;
            float dz = n1.position.z - n2.position.z;
            float distance = Vector3.Distance(n1.position, n2.position);
            float difference = 0f;

            // Coincident nodes leave difference at 0, which avoids a division by zero, so they are
            // not pushed apart.
            if (distance > 0f)
            {
                difference = (nodeDistance - distance) / distance;
            }

            Vector3 translate = new Vector3(dx, dy, dz) * (.5f * difference);

            if (i != 0)
            {
                n1.position += translate;
            }
            else
            {
                n1.oldPosition = n1.position;
            }

            n2.position -= translate;
        }
    }
}
