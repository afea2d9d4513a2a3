/*
 * Builds one hard wave of eight particles moving in distinct directions taken from twelve, with
 * fixed speed, size, score and lifetime and random colours. Either CreateData overload picks a
 * group type and passes it to ReturnData, which builds the wave.
 */
using UnityEngine;
using System.Collections.Generic;

public class HardBalancer : EasyBalancer {

    /// <summary>
    /// Twelve directions; the four diagonals have length √2 rather than 1.
    /// </summary>
    static Vector2[] vecs = {
		Vector2.right, 
		Vector2.left, 
		Vector2.up, 
		Vector2.down,
		new Vector2(1,1),
		new Vector2(-1,-1),
		new Vector2(-1,1),
		new Vector2(1,-1),
		new Vector2(Mathf.Sin(54*Mathf.Deg2Rad),Mathf.Cos(54*Mathf.Deg2Rad)),
		new Vector2(Mathf.Sin(108*Mathf.Deg2Rad),Mathf.Cos(108*Mathf.Deg2Rad)),
		new Vector2(-Mathf.Sin(54 * Mathf.Deg2Rad),-Mathf.Cos(54*Mathf.Deg2Rad)),
		new Vector2(-Mathf.Sin(108 * Mathf.Deg2Rad),-Mathf.Cos(108*Mathf.Deg2Rad))
	};

    static Color[] colorsMount = {
		Color.red,
		Color.blue,
		Color.green,
		Color.yellow,
		Color.magenta
	};
    public override ParticleData[] CreateData(int _type)
    {
        ParticleGroupType type = (ParticleGroupType)_type;
        return ReturnData(type);
    }
    public override ParticleData[] CreateData()
    {
        ParticleGroupType type = (ParticleGroupType)Mathf.FloorToInt(Random.Range(0, (int)ParticleGroupType.COUNT));
        return ReturnData(type);
    }

    ParticleData[] ReturnData(ParticleGroupType type)
    {
        List<ParticleData> l = new List<ParticleData>();
        List<int> ll = new List<int>();

        for (int i = 0; i < vecs.Length; ++i)
        {
            ll.Add(i);
        }
        int isFound = 0;
        for (int i = 0; i < 8; ++i)
        {
            ParticleData d1 = new ParticleData();
            // Drawing an index from the shrinking list ll and then removing it keeps the eight
            // directions distinct, and twelve entries never run out.
            int rand = UnityEngine.Random.Range(0, ll.Count);
            d1.dir = vecs[ll[rand]];
            ll.RemoveAt(rand);
            
            d1.speed = 3;
            d1.score = 1;
            d1.size = 2.0f;
            d1.lifeSpan = 6;
            d1.type = ParticleType.Straight;
            d1.color = colorsMount[UnityEngine.Random.Range(0, colorsMount.Length)];
            d1.particleToSpawn = 0;
            // Only the first successful 30% roll marks a particle: a hit at i = 2 marks that
            // particle, and no later particle rolls.
            if (isFound == 0)
            {
                // 30 %
                isFound = UnityEngine.Random.Range(0.0f, 1f) < 0.3f ? 1 : 0;
                d1.particleToSpawn = isFound;
            }
            l.Add(d1);
        }
        // Always marks one random particle, so a wave has one or two spawners; for example,
        // particle 2 from the roll and particle 5 here.
        l[UnityEngine.Random.Range(0, l.Count)].particleToSpawn = 1;
        return l.ToArray();
    }
}
