using UnityEngine;
using System.Collections;

/// <summary>
/// 파티클 수정 스크립트 - alpha 
/// </summary>
public class ParticleHelper : MonoBehaviour 
{
	public int Queue = 0;

	/// <summary>
	/// 현재 컬러
	/// </summary>
	public Color color = new Color(0.5f, 0.5f ,0.5f ,0.5f);

	/// <summary>
	/// 이전 컬러
	/// </summary>
	private Color beforeColor;

	/// <summary>
	/// 현재 타일링 텍스쳐
	/// </summary>
	public Vector2 tiling = new Vector2(1, 1);
	
	/// <summary>
	/// 이전 타일링
	/// </summary>
	private Vector2 beforeTiling;

	/// <summary>
	/// 현재 오프셋
	/// </summary>
	public Vector2 offset = new Vector2(0, 0);

	/// <summary>
	/// 이전 오프셋
	/// </summary>
	private Vector2 beforeOffset;

	/// <summary>
	/// 원래 머티리얼 상태
	/// </summary>
	private Material[] materials = null;
	
	/// <summary>
	/// 시작
	/// </summary>
	private void Awake () 
	{
		// Renderer.materials gives this renderer its own material copies, so these changes leave
		// the shared material untouched.
		materials = GetComponent<Renderer>().materials;
		ColorChange();
	}
	
	/// <summary>
	/// 업데이트
	/// </summary>
	private void Update () 
	{
		// Each setter runs only when its value differs from the last one applied. Tiling is
		// applied on the first frame because beforeTiling starts at zero. Offset is applied only
		// after it moves off zero.
		if(color != beforeColor)		ColorChange ();
		
		if(tiling != beforeTiling)		TilingChange ();

		if(offset != beforeOffset)		OffsetChange();
	}
	
	/// <summary>
	/// 색갈 변경
	/// </summary>
	private void ColorChange()
	{
		for(int i = 0; i < materials.Length; i++)
		{
			// Materials without a _TintColor property are not visibly affected.
			materials[i].SetColor("_TintColor", color);
		}
		
		beforeColor = color;
	}

	/// <summary>
	/// 타일링 변경
	/// </summary>
	private void TilingChange()
	{
		for(int i = 0; i < materials.Length; i++)
		{
			materials[i].SetTextureScale("_MainTex", tiling);
		}
		
		beforeTiling = tiling;
	}

	/// <summary>
	/// 옵셋 변경
	/// </summary>
	private void OffsetChange()
	{
		for (int i = 0; i < materials.Length; i++)
		{
			materials[i].SetTextureOffset("_MainTex", offset);
		}

		beforeOffset = offset;
	}
}
