// Stand-in for Boo.Lang, Boo's runtime library, which no registry serves: the callable interface
// that UnityScript made of a function passed as a value.
namespace Boo.Lang
{
    public interface ICallable
    {
        object Call(object[] args);
    }
}
