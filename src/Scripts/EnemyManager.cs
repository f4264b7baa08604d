/*
 * Keeps a static table of every enemy car and moto, indexed by its EnemyAI.ID, and respawns them.
 * reset rebuilds the table from the tagged scene objects, revives each one and spreads them ahead
 * of the player 30 units apart by ID. ResetEnemy later re-places one enemy just past the enemy
 * with the previous ID in a ring of six, so reset must have filled the table first.
 */
using UnityEngine;
using pumpkin.extensions;
using pumpkin.events;
using pumpkin.display;
using pumpkin.swf;
using pumpkin.text;





public class EnemyManager:MonoBehaviour{
   public static UnityScript.Lang.Array enemyArr;
  public virtual void Start(){
    
 

  }

  public static void reset(){

   if(enemyArr!=null)enemyArr.Clear();
   else enemyArr=new UnityScript.Lang.Array();
   //给场上所有敌车排序 并放置到最远处
   GameObject[] arr = GameObject.FindGameObjectsWithTag ("Enemy");
   for (int i = 0; i < arr.Length; i++) {
    // Slots are keyed by ID, so two objects sharing an ID land in one slot and only the later one
    // is revived below.
    enemyArr[arr[i].GetComponent<EnemyAI>().ID]=arr[i];
      Vector3 position=arr[i].transform.position;
      // This z is overwritten by the loop below, which adds the player's z.
      position.z =220+ arr[i].GetComponent<EnemyAI>().ID*30;
      arr[i].transform.position=position;
  }

  GameObject[] arr1 = GameObject.FindGameObjectsWithTag ("Moto");
   for (int f = 0; f < arr1.Length; f++) {
    enemyArr[arr1[f].GetComponent<EnemyAI>().ID]=arr1[f];
      Vector3 position=arr1[f].transform.position;
      position.z =220+ arr1[f].GetComponent<EnemyAI>().ID*30;
      arr1[f].transform.position=position;
  }

     foreach(GameObject enemy in enemyArr){
      enemy.collider.isTrigger=true;
      enemy.collider.enabled=true;
      enemy.GetComponent<Move>().isSleep=false; 

      enemy.transform.rotation=Quaternion.Euler(270,180,0);
      
      Vector3 position=enemy.transform.position;
      position.x=Random.Range(-6.3f,6.3f);
      enemy.transform.position=position;
      position=enemy.transform.position;
      // E.g. ID 2 with the player at z 100 lands at 150+100+60=310.
      position.z=150+GameObject.Find("Player").transform.position.z+enemy.GetComponent<EnemyAI>().ID*30;
      enemy.transform.position=position;
      // Half the time picks a new whole-number targetPos from -3 to 3, since the int overload
      // excludes 4.
      if(Random.Range(0,2)==1)enemy.GetComponent<EnemyAI>().targetPos=Random.Range(-3,4);
       }

  }

  private static Vector3 GetPosition(int id){
      // (id+5)%6 is the previous ID in a ring of six: ID 0 follows ID 5, ID 3 follows ID 2.
      GameObject cEnemy=(GameObject)enemyArr[(id+5)%6];

   // Upper bound of the gap is 200-distance/200 but at least 50: distance 20000 gives 100, and
   // 30000 floors at 50.
   int z = 50 <= 200 - Player.distance / 200 ? 200 - Player.distance / 200 : 50;
   return new Vector3(Random.Range(-6.3f,6.3f),0,cEnemy.transform.position.z+Random.Range(30,z));
  }
 
  public static void ResetEnemy(GameObject enemy){
   
      enemy.collider.isTrigger=true;
      
      enemy.collider.enabled=true;
      enemy.GetComponent<Move>().isSleep=false; 
      enemy.transform.position = GetPosition(enemy.GetComponent<EnemyAI>().ID);
      enemy.transform.rotation=Quaternion.Euler(270,180,0);
      
      
      // Casting the float to int truncates toward zero, giving -6 to 6.
      if(Random.Range(0,2)==1)enemy.GetComponent<EnemyAI>().targetPos=(int)Random.Range(-6.3f,6.3f);
    
  }

 




}
