/*
 * A rewind checkpoint: the sphere's position and the clock time when it was recorded.
 */
using UnityEngine;

public class TimePerson
{
	public TimePerson(Vector3 zuoBiao,float time_FuhuoShiJian){
		this.zuoBiao=zuoBiao;
		this.time_FuhuoShiJian=time_FuhuoShiJian;
	}
	public Vector3 zuoBiao{get;set;}
	public float time_FuhuoShiJian{get;set;}
}
