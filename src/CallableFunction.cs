using System;
using Boo.Lang;

/// <summary>
/// A method passed as a value, as UnityScript hands one on: Call runs it.
/// </summary>
[Serializable]
public class CallableFunction : ICallable
{
    private Action function;

    public CallableFunction(Action function)
    {
        this.function = function;
    }

    public object Call(object[] args)
    {
        this.function();
        return null;
    }
}
