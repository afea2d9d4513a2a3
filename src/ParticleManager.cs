/*
 * Runs a round of the touch game. Start creates the three balancers, Reset clears particles and
 * pools and shows the start screen, and StartGame caches the camera and sound and spawns one Start
 * particle. Touching a particle removes it, adds its score and, when it is flagged, spawns a new
 * group at its position from the balancer that CurrentLevel selects. Each frame Update moves
 * particles that are inside the viewport, bounces those at an edge, drops dead or inactive ones,
 * and asks MainManager to finish once none remain in game.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using renvalix.api;

public class ParticleManager : GameManagerBase<ParticleManager>
{
    private ParticleBalancer particleBalancer;
    private MediumBalancer particleBalancerMedium;
    private ParticleBalancer particleBalancerHard;
    
    private List<ParticleBase> particleList = new List<ParticleBase>();

    private Camera mainCamera;
    
    private Sound soundCtrl;

    public enum GameState
    {
        StateStart,
        StateInGame,
        StateGameover,
        COUNT
    }

    public GameState CurrentState;
    public int CurrentLevel;

    private int CurrentScore()
    {
        return Singleton<ScoreManager>.Instance.GetScore();
    }

    void Start()
    {
        particleBalancer = new EasyBalancer();
        particleBalancerMedium = new MediumBalancer();
        particleBalancerHard = new HardBalancer();
    }

    public override void Reset()
    {
        CurrentLevel = 1;
        
        particleList.Clear();
        Singleton<PoolManager>.Instance.ResetAll();
        Singleton<PoolManager>.Instance.DestroyAll();
        Singleton<ParticleFactory>.Instance.Init();

        SwitchState(GameState.StateStart);
    }

    public override void StartGame()
    {
        mainCamera = Camera.main;
        soundCtrl = FindObjectOfType<Sound>();
        
        SwitchState(GameState.StateInGame);
        particleList.Add(Singleton<ParticleFactory>.Instance.Spawn(ParticleType.Start, OnTouchParticleGroup));
    }

    private void OnTouchParticleGroup(ParticleBase particle)
    {
        // Touches outside an active game are ignored and leave the particle as it is.
        if (!(Singleton<MainManager>.Instance.IsGame))
        {
            return;
        }

        particle.gameObject.SetActive(false);
        particleList.Remove(particle);
        
        // A missing data record or a positive particleToSpawn spawns the next group. Touching an
        // unflagged particle only removes it, so the round ends once the last particles are
        // cleared without a spawner.
        if (particle.GetData() == null || particle.GetData().particleToSpawn > 0)
        {
            ComputeLevel(particle);
        }
        
        // Effect
        Singleton<PoolManager>.Instance.Spawn3D("TouchSphere", particle.transform.position);

        var data = particle.GetData();
        if (data != null)
        {
            Singleton<ScoreManager>.Instance.AddScore(data.score);
        }
        
        // Play Sound!!
        soundCtrl.OnClickSe();
    }

    void ComputeLevel(ParticleBase particle)
    {
        // Thresholds on CurrentLevel pick the balancer: 1 to 14 easy, 15 to 49 medium, 50 and
        // above hard. The level rises by the number of particles spawned; starting at 1, seven
        // easy pairs bring it to 15, and the next spawn uses a medium group. An empty group leaves
        // the level unchanged.
        if (CurrentLevel >= 50)
        {
            var datas = particleBalancerHard.CreateData();
            
            for (int i = 0; i < datas.Length; i++)
            {
                var data = datas[i];
                var e = Singleton<ParticleFactory>.Instance.Spawn(data, OnTouchParticleGroup);
                // Each new particle starts at the touched particle's local position.
                e.transform.localPosition = particle.transform.localPosition;
                particleList.Add(e);
            }

            CurrentLevel += datas.Length;
        }
        else if (CurrentLevel >= 15 && CurrentLevel < 50)
        {
            var datas = particleBalancerMedium.CreateData();
            
            for (int i = 0; i < datas.Length; i++)
            {
                var data = datas[i];
                var e = Singleton<ParticleFactory>.Instance.Spawn(data, OnTouchParticleGroup);
                e.transform.localPosition = particle.transform.localPosition;
                particleList.Add(e);
            }

            CurrentLevel += datas.Length;
        }
        else if (CurrentLevel == 1)
        {
            var datas = particleBalancer.CreateData();
            for (int i = 0; i < datas.Length; i++)
            {
                var data = datas[i];
                var e = Singleton<ParticleFactory>.Instance.Spawn(data, OnTouchParticleGroup);
                e.transform.localPosition = particle.transform.localPosition;
                particleList.Add(e);
            }
            CurrentLevel += datas.Length;
        }
        else
        {
            var datas = particleBalancer.CreateData();
            for (int i = 0; i < datas.Length; i++)
            {
                var data = datas[i];
                var e = Singleton<ParticleFactory>.Instance.Spawn(data, OnTouchParticleGroup);
                e.transform.localPosition = particle.transform.localPosition;
                particleList.Add(e);
            }
            CurrentLevel += datas.Length;
        }
    }
    
    void Update()
    {
        // Removals are gathered separately because changing particleList inside its own foreach
        // would throw.
        var removeTarget = new List<ParticleBase>();
        
        foreach (var particle in particleList)
        {
            if (particle.IsAlive() && particle.gameObject.activeSelf)
            {
                // A particle at or past a viewport edge is bounced instead of moved this frame.
                if (CheckView(particle))
                {
                    particle.Move();                    
                }
            }
            else
            {
                removeTarget.Add(particle);
            }
        }

        foreach (var removeItem in removeTarget)
        {
            particleList.Remove(removeItem);
            removeItem.gameObject.SetActive(false);
        }
        
        // This check runs every frame while the state stays StateInGame and the list is empty.
        if (CurrentState == GameState.StateInGame && particleList.Count == 0)
        {
            // Finish!!
            Singleton<MainManager>.Instance.Finish();
        }
    }

    private bool CheckView(ParticleBase particle)
    {
        // Viewport coordinates run from 0 to 1 across the visible area, so a value at or beyond
        // those bounds means the particle has reached an edge.
        var pos = mainCamera.WorldToViewportPoint(particle.transform.position);
           
        if (pos.x <= 0)
        {
            // Reflecting off the left edge's normal flips the x component: dir (-1, 1) normalises
            // to (-0.71, 0.71) and leaves as (0.71, 0.71). Only the first edge hit is handled per
            // frame, with x checked before y.
            particle.Reflect(Vector3.Reflect(particle.GetData().dir.normalized, Vector3.right));
            return false; 
        }
        
        if (pos.x >= 1)
        {
            particle.Reflect(Vector3.Reflect(particle.GetData().dir.normalized, Vector3.left));
            return false;
        }
        
        if (pos.y <= 0)
        {
            particle.Reflect(Vector3.Reflect(particle.GetData().dir.normalized, Vector3.down));
            return false;
        }
        
        if (pos.y >= 1)
        {
            particle.Reflect(Vector3.Reflect(particle.GetData().dir.normalized, Vector3.up));
            return false; 
        }

        return true;
    }
    
    public void SwitchState(GameState state)
    {
        GameStarter gmStarter = GameObject.FindObjectOfType<GameStarter>();

        // Enables the GameStarter slot whose index equals the state and disables the other slots,
        // then records the state.
        for(int i=0; i<(int)GameState.COUNT; ++i)
        {
            if(i == (int)state)
            {
                gmStarter.SetActive(i, true);
            }
            else
            {
                gmStarter.SetActive(i, false);
            }
        }
        CurrentState = state;
    }

    public override void Finish()
    {
        particleList.Clear();
        SwitchState(GameState.StateGameover);
        var gmStarter = GameObject.FindObjectOfType<GameStarter>();
        gmStarter.Result();
    }
}
