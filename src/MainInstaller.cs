/*
 * Registers Holzlager with Zenject so all injections share one instance.
 */
using UnityEngine;
using Zenject;

public class MainInstaller : MonoInstaller
{
    public override void InstallBindings()
    {
        Container.Bind<Holzlager>().AsSingle();
    }
}
