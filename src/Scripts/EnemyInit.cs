/*
 * Start hands the object to init, which is empty here for subclasses to fill; getEnemyPosition
 * picks lane x -3, 0 or 3 and a z that shrinks with distance.
 */
using UnityEngine;
using pumpkin.extensions;
using pumpkin.events;
using pumpkin.display;
using pumpkin.swf;
using pumpkin.text;

public class EnemyInit : MonoBehaviour {
	
   public int ID; //用于计算敌车在排序数组中的位置
   public static int offset;
   public static int[] EnemyPosition = {-3,0,3};
	
	public virtual void Start () {
    
    init(this.gameObject);
    
	}
	
  public virtual void init(GameObject target){
	}
	
  
   public virtual Vector3 getEnemyPosition(){
      
      int randompositon=Random.Range(0,3);

      // Integer division: distance 4000 gives 50-20=30, and from 6000 on the floor of 20 holds.
      int positionZ=Mathf.Max(20,50-Player.distance/200);

      return new Vector3(EnemyPosition[randompositon],.5f,positionZ);

  }
}
