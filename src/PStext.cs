/*
 * Moves two transforms to the spot where this object's particles last collided. The collision
 * callback stores the hit point, and Update copies it each frame.
 */
using UnityEngine;

public partial class PStext : MonoBehaviour
{
    Vector3 LightSoptPos; // where the water last hit
    public ParticleSystem part;

    ParticleCollisionEvent[] collisionEvent;
    int safelengh;
    public Transform LightSpot;
    public Transform WaterPS;
    void Start()
    {
        part = GetComponent<ParticleSystem>();
    }
    void Update()
    {
        // The zero vector counts as no hit yet, so nothing moves before the first collision.
        if (LightSoptPos != Vector3.zero )
        {
          LightSpot.position = LightSoptPos;
            WaterPS.position = LightSoptPos;
        }
       

    }
    void OnParticleCollision(GameObject other)
    {
        safelengh = ParticlePhysicsExtensions.GetSafeCollisionEventSize(part);
        collisionEvent = new ParticleCollisionEvent[safelengh];

        int eventCount = part.GetCollisionEvents(other, collisionEvent);
        // Only the first event's intersection is kept.
        LightSoptPos = collisionEvent[0].intersection;
       
    }


}
