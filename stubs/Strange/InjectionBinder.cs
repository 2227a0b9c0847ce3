// Replacement for StrangeIoC (not served by a package registry), written from its callers: binds a type, with an
// optional name, to a value, a singleton or a new object each time, and fills the [Inject] properties.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace strange.extensions.injector.impl
{
    public class InjectionBinder
    {
        private readonly Dictionary<Tuple<Type, object>, Func<object>> bindings =
            new Dictionary<Tuple<Type, object>, Func<object>>();

        public void BindValue(Type type, object name, object value)
        {
            bindings[Tuple.Create(type, name)] = () => value;
        }

        /// <summary>One object of TClass, made and injected when first asked for.</summary>
        public void BindSingleton<TInterface, TClass>() where TClass : TInterface, new()
        {
            object instance = null;
            bindings[Tuple.Create(typeof(TInterface), (object)null)] = () =>
            {
                if (instance == null)
                {
                    instance = new TClass();
                    Inject(instance, null);
                }
                return instance;
            };
        }

        /// <summary>A new object of TClass each time.</summary>
        public void BindFactory<TInterface, TClass>() where TClass : TInterface, new()
        {
            bindings[Tuple.Create(typeof(TInterface), (object)null)] = () => new TClass();
        }

        public T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T), null);
        }

        public object GetInstance(Type type, object name)
        {
            Func<object> binding;
            if (!bindings.TryGetValue(Tuple.Create(type, name), out binding))
            {
                throw new InvalidOperationException("No binding for " + type.Name + (name == null ? "" : " named " + name));
            }
            return binding();
        }

        /// <summary>
        /// Fills every [Inject] property of the target and of its base classes. An unnamed property
        /// that the given local value fits (the view of a mediator, the event of a command) gets it.
        /// </summary>
        public void Inject(object target, object local)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (PropertyInfo property in type.GetProperties(
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    InjectAttribute inject = property.GetCustomAttribute<InjectAttribute>();
                    if (inject == null)
                    {
                        continue;
                    }
                    object value = inject.name == null && local != null && property.PropertyType.IsInstanceOfType(local)
                        ? local
                        : GetInstance(property.PropertyType, inject.name);
                    property.SetValue(target, value);
                }
            }
        }
    }
}
