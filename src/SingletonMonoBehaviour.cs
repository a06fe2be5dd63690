using UnityEngine;

/// <summary>
/// The one T of the loaded scene, found when first asked and found again once the old one is gone.
/// </summary>
[System.SerializableAttribute()]
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;
	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T) FindObjectOfType(typeof(T));
				if (instance == null)
				{
					Debug.LogError(typeof(T) + " is nothing");
				}
			}
			return instance;
		}
	}
}
