using UnityEngine;
namespace DCM
{
	//Enum to hold commonly used shader properties so that the user doesn't have to keep typing them.
	//Enum names must match property names in shader.
	[System.Serializable]
	public enum CommonShaderProperties
	{
		/// <summary>
		/// Values follow declaration order from 0, so reordering changes serialized data.
		/// </summary>
		_MainTex,
		_BumpMap,
		_Cube,
		_DecalTex,
		_Detail,
		_ParallaxMap,
		Other,
	}
}
