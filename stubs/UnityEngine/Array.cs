// Stand-in for UnityScript's Array (no registry serves it): a growing list of objects.
namespace UnityScript.Lang
{
	public class Array : System.Collections.Generic.List<object>
	{
		public int length
		{
			get { return Count; }
		}
	}
}
