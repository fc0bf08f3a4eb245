/*
 * Places prefabs in the world at the positions of named marker objects, one method per prefab.
 * Each password prefab spawned here gets Unity's "(Clone)" name suffix, which is the name
 * Password.OnGUI searches for before drawing that prompt.
 */
using System;

[Serializable]
public class PrefabScript : UnityEngine.MonoBehaviour
{
	    public UnityEngine.Transform PrefabAboutItem;
	
	    public UnityEngine.Transform PrefabPassword1;
	
	    public UnityEngine.Transform PrefabPassword2;
	
	    public UnityEngine.Transform PrefabPassword3;
	
	    /// <summary>
	    /// Spawns with no rotation at the marker's current position. The marker must exist, because
	    /// its transform is read from the Find result.
	    /// </summary>
	    public virtual void setGOAboutItem()
	{
	        UnityEngine.GameObject go = UnityEngine.GameObject.Find("GOAboutItem");
	        UnityEngine.Object.Instantiate(this.PrefabAboutItem, go.transform.position, UnityEngine.Quaternion.identity);
	}

	    public virtual void setGOPassword1()
	{
	        UnityEngine.GameObject go = UnityEngine.GameObject.Find("GOPassword1");
	        UnityEngine.Object.Instantiate(this.PrefabPassword1, go.transform.position, UnityEngine.Quaternion.identity);
	}

	    public virtual void setGOPassword2()
	{
	        UnityEngine.GameObject go = UnityEngine.GameObject.Find("GOPassword2");
	        UnityEngine.Object.Instantiate(this.PrefabPassword2, go.transform.position, UnityEngine.Quaternion.identity);
	}

	    public virtual void setGOPassword3()
	{
	        UnityEngine.GameObject go = UnityEngine.GameObject.Find("GOPassword3");
	        UnityEngine.Object.Instantiate(this.PrefabPassword3, go.transform.position, UnityEngine.Quaternion.identity);
	}

	    public virtual void Main()
	{
	}
}
