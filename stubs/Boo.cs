// Stand-in for Boo.Lang, the runtime library of Unity's Boo and UnityScript compilers:
// the callable interface the scripts hand their callbacks through.
namespace Boo.Lang
{
	public interface ICallable
	{
		object Call(object[] args);
	}
}
