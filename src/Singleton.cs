using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Singleton<T> {

	#region Singleton pattern
	private static T _mInstance;
	
	protected static Singleton<T> mInstance
	{
		get 
		{
			if( !_mInstance)
			{
				// if we dont have any instance of this Singleton generic type in the scene
				T[] objs = FindSceneObjectsOfType( typeof(T) ) as T[];
				
				//if thats the case.
				if( objs.Length > 0 )
				{
					//there might be more than one instance, then all of them are destroyed.
					if( objs.Length == 1 ) {
						_mInstance = objs[0];
						_mInstance.gameObject.name = typeof(T).Name;
            
						return _mInstance;
					} else {
						Debug.LogError( "You have more than one " + typeof(T).Name + " in the scene. You only need 1, it's a singleton!");
						foreach( T  found_obj in objs  ) {
							
							Destroy(found_obj.gameObject);
						}
					}
				}
				
				
				//and if there is not any, make one.
				var obj = new GameObject( typeof(T).Name, typeof(T) );
				_mInstance = obj.GetComponent<T>();
				DontDestroyOnLoad( obj );
			}
			
			return _mInstance;
		}
		set {
			_mInstance = value as T;
		}
	}
	
	#endregion
}
