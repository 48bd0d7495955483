/*
 * Draws a square radar near the top-right corner of the screen. For each tag and texture pair in
 * RadaObjects, it adds a 2-pixel mark for every tagged object, placed by its distance and bearing
 * from centerObject. Nothing is drawn while centerObject is unset.
 */
using UnityEngine;
using System;

public class Radar2 : MonoBehaviour {
	
	public Texture radarBG;
	public Transform centerObject;
	public RComp[] RadaObjects;
	public float mapScale = 0.3f;
	public float RadarSize = 150f;
	public float maxDist = 200f;
	
	private Vector2 mapCenter;
			
	public void OnGUI()
	{
	    if( centerObject != null )
	    {
	        Rect mapRect = new Rect(Screen.width - 50 - RadarSize, 50.000f, RadarSize, RadarSize);
	
	        GUI.DrawTexture(mapRect, radarBG);
	
	        mapCenter = new Vector2(Screen.width - 50 -RadarSize/2f, 50.000f + RadarSize/2f);
	
	        foreach( RComp Obj in RadaObjects )
	        {
	            GameObject[] gos = GameObject.FindGameObjectsWithTag(Obj.TagName);
	            foreach (GameObject go in gos)
	            {
	                drawBlip(go,Obj.OnRadar);
	            }
	        }
	    }
	}
	
			
	void drawBlip(GameObject go, Texture aTexture)
	{
	    Vector3 centerPos = centerObject.position;
	    Vector3 targetPos = go.transform.position;
	    float distanceToObject = Vector3.Distance(centerPos, targetPos);
	
	    float deltaY = centerPos.x - targetPos.x;
	    float deltaX = centerPos.y - targetPos.y;
	
	    float angleInDeg = ( Mathf.Atan2(deltaY, deltaX) * 180 / Mathf.PI  - 270 - centerObject.eulerAngles.y);
	
	    float x = distanceToObject * Mathf.Cos( angleInDeg * Mathf.Deg2Rad );
	    float y = distanceToObject * Mathf.Sin( angleInDeg * Mathf.Deg2Rad );
	
	    x *= mapScale;
	    y *= mapScale;
	
	    // The range check uses the unscaled distance. With the defaults, 200 × 0.3 = 60 pixels,
	    // which stays inside the 75-pixel half-width of the 150-pixel map.
	    if( distanceToObject <= maxDist )
	        GUI.DrawTexture( new Rect(mapCenter.x + x, mapCenter.y + y, 2, 2 ), aTexture ); 
	}
	
	/// <summary>
	/// Serializable so that the inspector can edit the array of texture and tag pairs.
	/// </summary>
	[System.Serializable]
	public class RComp
	{
        public Texture OnRadar;
        public string TagName = "Rare_Asteroid";
	}
}
