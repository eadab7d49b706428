// Stand-in for the ILRuntime interpreter's host-side types. ILRuntime is not part of this build: the launcher
// loads the hot-fix assembly by reflection, so no AppDomain/ILType/ILTypeInstance is ever made here and
// calling into the interpreter throws NotSupportedException("ILRuntime is not part of this build").
using System;

namespace ILRuntime.Runtime.Enviorment
{
    public class AppDomain
    {
        public object Invoke(ILRuntime.CLR.Method.IMethod m, object instance, params object[] p)
        {
            throw new NotSupportedException("ILRuntime is not part of this build");
        }
    }

    public interface CrossBindingAdaptorType
    {
    }
}

namespace ILRuntime.Runtime.Intepreter
{
    public class ILTypeInstance
    {
        public ILRuntime.CLR.TypeSystem.ILType Type { get; }
    }
}

namespace ILRuntime.CLR.TypeSystem
{
    public class ILType
    {
        public ILRuntime.CLR.Method.IMethod GetMethod(string name, int paramCount, bool declaredOnly = false)
        {
            throw new NotSupportedException("ILRuntime is not part of this build");
        }
    }
}

namespace ILRuntime.CLR.Method
{
    public interface IMethod { }
}

// Namespaces the generated binding files import but use nothing from; each needs a type to exist.
namespace ILRuntime.Runtime { internal sealed class NamespacePlaceholder { } }
namespace ILRuntime.Runtime.Stack { internal sealed class NamespacePlaceholder { } }
namespace ILRuntime.Reflection { internal sealed class NamespacePlaceholder { } }
namespace ILRuntime.CLR.Utils { internal sealed class NamespacePlaceholder { } }
namespace ILRuntime.Mono.Cecil { internal sealed class NamespacePlaceholder { } }
namespace ILRuntime.Mono.Cecil.Cil { internal sealed class NamespacePlaceholder { } }
