// Stands in for Unity's script runtime (not on these machines): UnityScript's Array.
namespace UnityScript.Lang
{
	public class Array
	{
		object[] items;

		public Array(params object[] items)
		{
			this.items = items;
		}

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}
	}
}
