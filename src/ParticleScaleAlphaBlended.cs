/*
 * Same as the additive variant but with the Effects/ParticleScaleAlphaBlended shader. It replaces
 * the shared material, copying _MainTex, then keeps _Scaling set to the lossy scale. _Center holds
 * the position relative to "Main Camera", or the world position when that camera is missing.
 */
using UnityEngine;

public class ParticleScaleAlphaBlended : MonoBehaviour 
{
	ParticleSystem _ps;
	GameObject _camObj;
	void Awake()
	{
		_camObj = GameObject.Find("Main Camera");
		_ps = gameObject.GetComponent(typeof(ParticleSystem)) as ParticleSystem;
		
		if(_ps != null)
		{
			// The material is created once here, and Update only refreshes its _Scaling and
			// _Center vectors.
			Material newMat = new Material(Shader.Find ("Effects/ParticleScaleAlphaBlended"));
		
			Texture tmpTex = _ps.renderer.sharedMaterial.GetTexture("_MainTex");
		
			newMat.SetTexture("_MainTex",tmpTex);
		
			_ps.renderer.sharedMaterial = newMat;
		
			_ps.renderer.sharedMaterial.SetVector("_Scaling",transform.lossyScale);
			
			if(_camObj != null)
			{
				_ps.renderer.sharedMaterial.SetVector("_Center",transform.position - _camObj.transform.position);
			}
			else
			{
				_ps.renderer.sharedMaterial.SetVector("_Center",transform.position);
			}
		}
	}
	
	void Update ()
	{
		if(_ps != null)
		{
			// This runs every frame, so parent scaling or movement is picked up immediately.
			_ps.renderer.sharedMaterial.SetVector("_Scaling",transform.lossyScale);
			if(_camObj != null)
			{
				_ps.renderer.sharedMaterial.SetVector("_Center",transform.position - _camObj.transform.position);
			}
			else
			{
				_ps.renderer.sharedMaterial.SetVector("_Center",transform.position);
			}
		}
	}
}
