/*
 * Overrides Move with a body that changes no state, whether the particle is active or not.
 */
using UnityEngine;

public class FixedParticle : ParticleBase
{
    public override void Move()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }
    }
}
