/*
 * Base difficulty strategy whose three virtual CreateData overloads all return null unless a
 * subclass overrides them.
 */
using UnityEngine;

public class ParticleBalancer
{
    public virtual ParticleData[] CreateData(int type)
    {
        return null;
    }

    public virtual ParticleData[] CreateData()
    {
        return null;
    }

    public virtual ParticleData CreateData(ParticleType type, Vector3 position)
    {
        return null;
    }
}
