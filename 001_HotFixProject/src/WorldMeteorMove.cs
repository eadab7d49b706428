/*
 * Places one meteor or building object on the world map and drifts it. Init reads the two child
 * arrays from the _WorldMeteor component. SetMeter sets a jittered position with a random height
 * and speed, then turns on one child chosen by level. Update moves the object along x, but nothing
 * in this class calls it.
 */
using UnityEngine;

public class WorldMeteorMove
{

	private _WorldMeteor meteor;
	ObjectGroup Obj;

	GameObject[] _meteorList;
	GameObject[] _buildingList;




	WorldVector2 _planetPos;
	P_WorldUnitInfo _planetInfo;


	private float randomSpeed;

	public Transform transform { get { return Obj.transform; } }
	public GameObject gameObject	{ get{return Obj.gameObject;}	}
	

	public void Init(ObjectGroup obj)
	{
		Obj = obj;
		meteor = obj.gameObject.GetComponent<_WorldMeteor> ();
		_meteorList = meteor._meteorList;
		_buildingList = meteor._buildingList;

	}

	public void SetMeter(P_WorldUnitInfo planetInfo)
	{
		_planetInfo = planetInfo;
		
		_planetPos = WorldPosition.PlanetId_to_WorldPos (_planetInfo.planet_id);
		
		
		WorldVector2 scenePos = WorldPosition.Inst.WorldPosToScenePos (_planetPos);
		// Each axis gets up to ±0.3 of random offset.
		setScenePos(WorldVector2.Plus(scenePos,new WorldVector2(Random.Range(-0.3f,0.3f),Random.Range(-0.3f,0.3f)) ));
		
		
		for (int i = 0; i < _meteorList.Length; i++) {
			_meteorList [i].SetActive (false);
		}

		for (int i = 0; i < _buildingList.Length; i++) {
			_buildingList [i].SetActive (false);
		}

		if(_planetInfo.planet_name == "meteor")
		{
			// The level is clamped to 0–19 for meteors and 0–7 for buildings; for example, level
			// 25 shows meteor 19.
			int ind = Mathf.Min(19, Mathf.Max(0,planetInfo.land_lv));
			_meteorList [ind].SetActive (true);
		}
		else
		{
			int ind = Mathf.Min(7, Mathf.Max(0,planetInfo.land_lv));
			_buildingList [ind].SetActive (true);
		}
	}

	public void setScenePos(WorldVector2 newPos)
	{
		Vector3 newPosition = new Vector3();
		
		newPosition.x = newPos.x;
		newPosition.z =  newPos.y;
		newPosition.y = 0;

		// This reads _planetInfo, so SetMeter must set it first. Meteors sit 3–50 below the plane
		// with speed depth/10, so a depth of 20 gives a speed of 2.
		if(_planetInfo.planet_name == "meteor")
		{
			float hy = UnityEngine.Random.Range(3f,50f);
			newPosition.y = -hy;
			
			randomSpeed = hy/10;
		}
		else
		{
			float hy = Random.Range(-40f,120f);
			newPosition.y = hy;
			
			// Buildings get a height from -40 to 120 and a speed of |height|/20.
			randomSpeed = Mathf.Abs(hy/20);
		}
		
		transform.localPosition = newPosition;
	}
	
	public void SetAnchor(Transform _anch)
	{
		transform.SetParent(_anch);
	}
	
	public WorldVector2 GetWorldPos()
	{
		return _planetPos;
	}

	public void RmoveFromAnchor()
	{
		// The object goes back to the pool instead of being destroyed.
		WorldObjPool.Inst.Store_WorldMeteor(gameObject);
	}

	void Update()
	{
		Vector3 pos = transform.localPosition;
		// The movement is frame-rate independent because it scales by deltaTime.
		pos.x += randomSpeed * Time.deltaTime;
		
		transform.localPosition = pos;
	}
}
