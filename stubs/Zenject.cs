// Stand-in for Zenject: a small working container with only what MainInstaller uses.
using System;
using System.Collections.Generic;

namespace Zenject;

public class MonoInstaller : UnityEngine.MonoBehaviour
{
    public DiContainer Container = new();
    public virtual void InstallBindings() { }
}

public class DiContainer
{
    readonly Dictionary<Type, Func<object>> bindings = new();

    public Binding Bind<T>() where T : new()
    {
        bindings[typeof(T)] = () => new T();
        return new Binding(bindings, typeof(T));
    }

    /// <summary>
    /// An unbound type throws KeyNotFoundException here, where Zenject raises its own exception.
    /// </summary>
    public T Resolve<T>() => (T)bindings[typeof(T)]();
}

public class Binding(Dictionary<Type, Func<object>> bindings, Type type)
{
    public void AsSingle()
    {
        var single = new Lazy<object>(bindings[type]);
        bindings[type] = () => single.Value;
    }
}
