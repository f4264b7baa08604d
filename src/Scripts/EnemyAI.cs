/*
 * Each frame after the run passes 1000 distance, pulls this enemy sideways toward the player car,
 * but only while it is less than 50 units ahead and its Move component is not asleep.
 */
using UnityEngine;
using pumpkin.extensions;
using pumpkin.events;
using pumpkin.display;
using pumpkin.swf;
using pumpkin.text;

public class EnemyAI : MonoBehaviour {
	
	public GameObject player;
	public int targetPos=0; //先赋默认给他一个值 
	public int ID;
	GameObject _gameObject;
	
	public virtual void Start () {
      player=GameObject.Find("Player");
      _gameObject = this.gameObject;
	}
	
	public virtual void Update () {
		

      if(Player.distance>1000){
        float disZ=this.gameObject.transform.position.z-player.transform.position.z;

        if(disZ>=50 || disZ<=0) return;  //只有和玩家汽车的距离比较近时 才向其靠拢
        
         if(_gameObject.GetComponent<Move>().isSleep==true) return;  //如果该车已经挂掉了 则停止一切运动

      
        

        //向玩家汽车靠拢
        Vector3 v=this.transform.position;
        // The step is 1.5% of the sideways gap times Player.getTimeDelea(): with a gap of 4 and a
        // factor of 1, it moves 0.06 this frame, so the approach slows as it closes.
        v.x=v.x+(player.transform.position.x-_gameObject.transform.position.x)*0.015f*Player.getTimeDelea();
        this.transform.position=v;
      }
      

	}
}
