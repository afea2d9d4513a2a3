/*
 * Builds ParticleData for the easy difficulty. The two array overloads pick a group, either by the
 * caller's index or at random, and ReturnData fills it with a pair of straight-moving particles
 * that fly in opposite directions. The single overload makes one randomised particle. In each pair
 * exactly one member gets particleToSpawn 1 and the other 0, and
 * ParticleManager.OnTouchParticleGroup reads that flag to decide whether touching the particle
 * spawns the next group. An index with no matching case yields an empty array.
 */
using System.Collections.Generic;
using UnityEngine;

public class EasyBalancer : ParticleBalancer
{
    public override ParticleData[] CreateData(int _type)
    {
        // The int is cast without a range check, so a value outside the group cases falls to
        // ReturnData's default branch and gives an empty array.
        var type = (ParticleGroupEasyType) _type;
        
        return ReturnData(type);
    }

    public override ParticleData[] CreateData()
    {
        // Both arguments are int, so Unity's integer Random.Range excludes the upper bound and
        // returns 0 to COUNT-1, never COUNT itself. FloorToInt leaves the integer unchanged.
        var type = (ParticleGroupEasyType)Mathf.FloorToInt(Random.Range(0, (int)ParticleGroupEasyType.COUNT));
        return ReturnData(type);
    }

    public override ParticleData CreateData(ParticleType type, Vector3 position)
    {
        ParticleData data = new ParticleData();
        
        // The Start case and the default set the same random values and differ only in the type
        // they record.
        switch (type)
        {
            case ParticleType.Start:
                data.dir = new Vector2(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
                // With int arguments the upper bound is exclusive, so score is 1 or 2, while size
                // and speed below are always 1.
                data.score = Random.Range(1, 3);
                data.size = Random.Range(1, 2);
                data.type = ParticleType.Start;
                data.speed = Random.Range(1, 2);
                break;
            default:
                data.dir = new Vector2(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
                data.score = Random.Range(1, 3);
                data.size = Random.Range(1, 2);
                data.type = ParticleType.Straight;
                data.speed = Random.Range(1, 2);
                break;
        }
        
        return data;
    }

    ParticleData[] ReturnData(ParticleGroupEasyType type)
    {
        List<ParticleData> data = new List<ParticleData>();
        
        switch (type)
        {
            case ParticleGroupEasyType.GroupEasy1:
                
                ParticleData particle1 = new ParticleData();
                // Every easy particle uses speed 2, score 1, size 2 and a 6-second lifeSpan; only
                // the direction and the spawn flag differ between groups.
                particle1.dir = Vector2.left;
                particle1.speed = 2f;
                particle1.score = 1;
                particle1.size = 2f;
                particle1.lifeSpan = 6f;
                particle1.type = ParticleType.Straight;
                // Random.Range(0, 2) on ints yields 0 or 1, and the partner below takes the
                // opposite value, so exactly one of the two particles carries the spawn flag.
                particle1.particleToSpawn = Random.Range(0, 2);                
                
                ParticleData particle2 = new ParticleData();
                particle2.dir = Vector2.right;
                particle2.speed = 2f;
                particle2.score = 1;
                particle2.size = 2f;
                particle2.lifeSpan = 6f;
                particle2.type = ParticleType.Straight;
                particle2.particleToSpawn = (particle1.particleToSpawn == 0) ? 1 : 0;

                data.Add(particle1);
                data.Add(particle2);
                break;
            case ParticleGroupEasyType.GroupEasy2:
                
                ParticleData particle3 = new ParticleData();
                particle3.dir = Vector2.down;
                particle3.speed = 2f;
                particle3.score = 1;
                particle3.size = 2f;
                particle3.lifeSpan = 6f;
                particle3.type = ParticleType.Straight;
                particle3.particleToSpawn = Random.Range(0, 2);
                
                ParticleData particle4 = new ParticleData();
                particle4.dir = Vector2.up;
                particle4.speed = 2f;
                particle4.score = 1;
                particle4.size = 2f;
                particle4.lifeSpan = 6f;
                particle4.type = ParticleType.Straight;
                particle4.particleToSpawn = (particle3.particleToSpawn == 0) ? 1 : 0;

                data.Add(particle3);
                data.Add(particle4);
                break;
            case ParticleGroupEasyType.GroupEasy3:
                
                ParticleData particle5 = new ParticleData();
                // Diagonal directions are left unnormalised here; ParticleManager.CheckView
                // normalises dir before reflecting it off a screen edge.
                particle5.dir = new Vector2(1.0f, 1.0f);
                particle5.speed = 2f;
                particle5.score = 1;
                particle5.size = 2f;
                particle5.lifeSpan = 6f;
                particle5.type = ParticleType.Straight;
                particle5.particleToSpawn = Random.Range(0, 2);              

                ParticleData particle6 = new ParticleData();
                particle6.dir = new Vector2(-1.0f, -1.0f);
                particle6.speed = 2f;
                particle6.score = 1;
                particle6.size = 2f;
                particle6.lifeSpan = 6f;
                particle6.type = ParticleType.Straight;
                particle6.particleToSpawn = (particle5.particleToSpawn == 0) ? 1 : 0;

                data.Add(particle5);
                data.Add(particle6);
                break;
            case ParticleGroupEasyType.GroupEasy4:
                
                ParticleData particle7 = new ParticleData();
                particle7.dir = new Vector2(-1.0f, 1.0f);
                particle7.speed = 2f;
                particle7.score = 1;
                particle7.size = 2f;
                particle7.lifeSpan = 6f;
                particle7.type = ParticleType.Straight;
                particle7.particleToSpawn = Random.Range(0, 2);

                ParticleData particle8 = new ParticleData();
                particle8.dir = new Vector2(1.0f, -1.0f);
                particle8.speed = 2f;
                particle8.score = 1;
                particle8.size = 2f;
                particle8.lifeSpan = 6f;
                particle8.type = ParticleType.Straight;
                particle8.particleToSpawn = (particle7.particleToSpawn == 0) ? 1 : 0;

                data.Add(particle7);
                data.Add(particle8);
                break;
            default:
                break;
        }
        
        // ToArray copies the list into a new array of 2 elements, or 0 for an unmatched type.
        return data.ToArray();
    }
}
