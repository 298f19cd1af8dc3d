/*
 * Builds a delegate at run time for any void event-handler type. The delegate packs the event's
 * arguments into an object array and calls the given method with that array and a target object.
 * The emitted method takes the target as its first parameter, and CreateDelegate binds
 * methodInvoker there, so the result has exactly the event's signature.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace Dravadex.Fx
{
  internal static class EventHandlerGenerator
  {
    public static Delegate CreateDelegate(Type eventHandlerType, MethodInfo methodToInvoke, object methodInvoker)
    {
      var invokeMethod = eventHandlerType.GetMethod("Invoke");
      var returnType = invokeMethod.ReturnParameter.ParameterType;

      if (returnType != typeof(void))
      {
        throw new ApplicationException ( "Delegate has a return type. This only supprts event handlers that are void" );
      }

      ParameterInfo[] parameters = invokeMethod.GetParameters ();
      var methodInvokerType = methodInvoker.GetType ();
      // For EventHandler(object, EventArgs) this gives [invoker type, object, EventArgs]. The
      // array below then has length 3, with sender in slot 1, e in slot 2, and slot 0 left null.
      var paramDef = new Type[parameters.Length + 1];
      paramDef[0] = methodInvokerType;
      for (int i = 0; i < parameters.Length; i++) 
      {
        paramDef[i + 1] = parameters[i].ParameterType;
      }

      DynamicMethod dynMethod = new DynamicMethod("", null, paramDef, typeof(EventHandlerGenerator));
      ILGenerator il = dynMethod.GetILGenerator ();
      LocalBuilder local_argsArray = il.DeclareLocal (typeof(object[]));
      il.Emit ( OpCodes.Ldc_I4, (parameters.Length + 1) );
      il.Emit ( OpCodes.Newarr, typeof ( object ) );
      il.Emit ( OpCodes.Stloc, local_argsArray );

      for (int i = 1; i < (parameters.Length + 1); i++)
      {
        il.Emit ( OpCodes.Ldloc, local_argsArray );
        il.Emit ( OpCodes.Ldc_I4, i );
        il.Emit ( OpCodes.Ldarg, i );
        il.Emit ( OpCodes.Stelem_Ref );
      }

      il.Emit ( OpCodes.Ldloc, local_argsArray );
      il.Emit ( OpCodes.Ldarg_0 );
      il.EmitCall ( OpCodes.Call, methodToInvoke, null );
      il.Emit ( OpCodes.Pop );
      il.Emit ( OpCodes.Ret );

      return dynMethod.CreateDelegate(eventHandlerType, methodInvoker);
    }
  }
}
