/*
 * Makes particles and remembers each one, so that Init can later destroy them all together. Each
 * particle gets a new object named after its type and a SpriteRenderer. It then gets ParticleBase
 * for Straight or FixedParticle for any other type, and is initialised with its data and callback.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ParticleFactory
{
    private List<ParticleBase> particles = new List<ParticleBase>();

    public void Init()
    {
        foreach (var particle in particles)
        {
            Object.Destroy(particle.gameObject);
        }
        particles.Clear();
    }

    // The start particle: fixed at the centre, with no data.
    public ParticleBase Spawn(ParticleType type, UnityAction<ParticleBase> onTouch)
    {
        return Spawn(type, null, onTouch);
    }

    public ParticleBase Spawn(ParticleData data, UnityAction<ParticleBase> onTouch)
    {
        return Spawn(data.type, data, onTouch);
    }

    private ParticleBase Spawn(ParticleType type, ParticleData data, UnityAction<ParticleBase> onTouch)
    {
        var obj = new GameObject(type.ToString());
        // The renderer is added before the particle because ParticleBase.Init reads it to set the
        // colour when data is given.
        obj.AddComponent<SpriteRenderer>();

        ParticleBase particle;
        if (type == ParticleType.Straight)
        {
            particle = obj.AddComponent<ParticleBase>();
        }
        else
        {
            particle = obj.AddComponent<FixedParticle>();
        }

        particle.Init(data, onTouch);
        particles.Add(particle);
        return particle;
    }
}
