/*
 * Runs a flocking simulation of plain Boid objects, each paired with a spawned prefab instance
 * that it moves. Boids spawns the flock in Start. Each frame it copies its inspector settings into
 * Boid's static fields and calls Update on every boid in list order. Because the settings are
 * static, every Boid reads the same values, and boids later in the list react to neighbours that
 * have already moved this frame. A boid aligns with and avoids visible neighbours, then steers
 * toward the flock's centre or, when overridePosition is set, toward that point.
 */
using System.Collections.Generic;
using UnityEngine;

public class Boids : MonoBehaviour
{
    public List<Boid> boids = new List<Boid>(0);

    //boid settings
    public float anxiety = 0.1f;
    public float pressure = 0.1f;
    public float bandwagoning = 0.1f;
    public float sightRange = 10f;
    public float speed = 1f;
    public float rotSpeed = 5f;

    public int initBoids = 40;

    public GameObject prefab;
    public Transform overridePosition;


    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < initBoids; i++)
        {
            if (overridePosition != null)
            {
                // Spawn points lie within twice the sight range of the override point, so with
                // sightRange 10 they fall inside a 20-unit sphere.
                boids.Add(new Boid(overridePosition.position + (Random.insideUnitSphere * sightRange*2f), Random.onUnitSphere, Instantiate(prefab), i));
            }
            else
            {
                boids.Add(new Boid(Random.insideUnitSphere * 10f, Random.onUnitSphere, Instantiate(prefab), i));
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        //update all boid settings
        Boid.ANXIETY = anxiety;
        Boid.PEERPRESSURE = pressure;
        Boid.SIGHTRANGE = sightRange;
        Boid.BANDWAGONING = bandwagoning;
        Boid.SPEED = speed;
        Boid.ROTSPEED = rotSpeed;
        
        if(overridePosition != null)
        {
            // GO makes every boid chase OVERRIDEHUNTER instead of steering toward the flock
            // centre.
            Boid.GO = true;
            Boid.OVERRIDEHUNTER = overridePosition.position;
        }
        else
        {
            Boid.GO = false;
            Boid.OVERRIDEHUNTER = Vector3.zero;
        }

        for(int i = 0; i < boids.Count; i++)
        {
            boids[i].Update(ref boids);
        }
    }
}

public class Boid
{
    public static Vector3 OVERRIDEHUNTER;
    public static float SIGHTRANGE = 10f;
    public static float PEERPRESSURE = 0.1f;
    public static float ANXIETY = 0.05f;
    public static float BANDWAGONING = 0.05f;
    public static float SPEED = 1f;
    public static float ROTSPEED = 5f;
    public static bool GO = false;
    
    /// <summary>
    /// Only used to skip a boid's own entry when scanning the list; Start gives each boid its loop
    /// index, so the IDs are distinct.
    /// </summary>
    int boidID = 0;
    public Vector3 position;
    public Vector3 heading;
    public GameObject pairedInstance;

    public Boid(Vector3 initialPos, Vector3 initialHeading,GameObject pairing,int ID)
    {
        this.position = initialPos;
        this.heading = initialHeading;
        this.pairedInstance = pairing;
        this.boidID = ID;
    }

    public void Update(ref List<Boid> boids)
    {
        //motion values from boid settings
        position += heading * Boid.SPEED;
        pairedInstance.transform.position = position;
        // Eases the model's facing toward the heading; with ROTSPEED 5 and a fixedDeltaTime of
        // 0.02, the lerp factor is 0.1 per frame.
        pairedInstance.transform.forward = Vector3.Lerp(pairedInstance.transform.forward, heading, Boid.ROTSPEED *  Time.fixedDeltaTime);


        Vector3 bandwagon = Vector3.zero;

        for (int i = 0; i < boids.Count; i++)
        {
            if (boids[i].boidID != this.boidID)
            {
                //keep track of boid movement
                bandwagon += boids[i].position;

                if(Vector3.Distance(this.position,boids[i].position) < SIGHTRANGE)
                {
                    //check that the other boid is not behind
                    float facing = Vector3.Dot(this.heading, (boids[i].position - this.position).normalized);
                    // A dot product above -0.2 lets in neighbours ahead and to the side, up to
                    // about 101 degrees off the heading.
                    if (facing > -0.2f)
                    {
                        //target the heading of the boid for a certain reaction speed
                        this.heading = Vector3.Slerp(this.heading, boids[i].heading, Boid.PEERPRESSURE);

                        //move away from the boid for a certain reaction speed
                        this.heading = Vector3.Slerp(this.heading, (this.position - boids[i].position).normalized, Boid.ANXIETY);
                    }
                }

            }
        }

        if (!GO)
        {
            if (boids.Count != 0)
            {
                //average bandwagon
                bandwagon /= boids.Count;

                //target average boid position for a certain reaction speed
                this.heading = Vector3.Slerp(this.heading, (bandwagon - this.position).normalized, Boid.BANDWAGONING);
            }
        }
        else
        {
            heading = Vector3.Slerp(heading, (OVERRIDEHUNTER-position).normalized, Boid.BANDWAGONING);
        }
    }
}
