using System;
using System.Collections.Generic;
using Galsaro;

namespace Priravel
{
    /// <summary>
    /// Starts the framework after the host's setup (logger, startup-file folder), ticks its systems
    /// every frame and stops them. Ticking before Init does nothing.
    /// </summary>
    public class Priravel : Singleton<Priravel>
    {
        private List<Lifecycle> mSystems = new List<Lifecycle>();

        public void Init(Action setup)
        {
            setup();
            FrameworkSetup.Instance.LoadFiles();
            LocalStorageSystem.Instance.Register(LocalAccountStorage.Instance);
            LocalStorageSystem.Instance.LoadAll();
            foreach (Lifecycle system in new Lifecycle[] { NetSystem.Instance, EngineSystem.Instance })
            {
                if (system.Init())
                {
                    mSystems.Add(system);
                }
            }
        }

        public void Tick(float interval)
        {
            foreach (Lifecycle system in mSystems)
            {
                system.Tick(interval);
            }
        }

        public void Destroy()
        {
            foreach (Lifecycle system in mSystems)
            {
                system.Destroy();
            }
            mSystems.Clear();
            LocalStorageSystem.Instance.SaveAll();
        }
    }
}
