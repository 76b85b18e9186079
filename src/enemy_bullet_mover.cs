using UnityEngine;

public class enemy_bullet_mover : MonoBehaviour {

	[HideInInspector]
	public Vector3 target;
	public bool is_rocket;
	
	public float damage=2;

	void Awake () {
		transform.LookAt(target);
	}
	
	// Use this for initialization
	void Start () {
		if(!is_rocket){
			define_damage();
		}
		transform.LookAt(target);
	}
	
	// Update is called once per frame
	void Update () {
		if(target!=Vector3.zero){
			if(transform.position==target){
				if(is_rocket){
					gameObject.SendMessage("show_explosion");
					//for hitting player if distance is near to the player if it is being shoot by the enemy
					if(Random.Range(1,5)==3 && GameObject.FindGameObjectWithTag("Player")!=null){
						GameObject.FindGameObjectWithTag("Player").SendMessage("make_damage",7);
					}
					
				}
				
				Destroy(gameObject);
			}
			else{
				transform.position=Vector3.MoveTowards(transform.position,target,150f*Time.deltaTime);
			}
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if(other.CompareTag("Player")){
			other.SendMessage("make_damage",damage);
			if(is_rocket){
				gameObject.SendMessage("show_explosion");
				gameObject.SendMessage("Active");
			}
		}
	}
	
	public void define_damage(){
		int level_no=GameManager.level_no;
		
		damage=Mathf.Clamp(level_no/2,2,5);
	}
		
}
