using System;
using UnityEngine;

// Injects the ES2 type manager with support for a number of Unity types.
// Unity types are generally not serializable with .NET reflection. Support for Unity defined structs
// and classes is bundled with ES2.
// To support new types in ES2 create an ES2Type sub-class and declare it in this class.
// You can also serialize .NET structs or classes that do not make use of any Unity API (UnityEngine namespace).
// For more information about custom types check out the ES2Type documentation, ES2Type.cs or the ES2 manual.
//
// Used both at Editor-time and run-time. Do not place this file in an 'Editor' folder.
[ExecuteInEditMode]
public class ES2Init : MonoBehaviour
{
	/// <summary>
	/// Registers the types in Awake, before any Start that may save or load.
	/// </summary>
	public void Awake ()
	{
		ES2Init.Init();
	}

	public void Start ()
	{
		// This object exists only to run Init. Destroy cannot be used in edit mode, so the editor
		// path uses DestroyImmediate.
		if (Application.isEditor)
		{
			DestroyImmediate (this.gameObject);
		}
		else
		{
			Destroy (this.gameObject);
		}
	}

	// Static method used to call ES2Init from Editor scripts.
	public static void Init ()
	{	
		// Replaces the whole table, so a type registered anywhere else is lost each time Init
		// runs. New types belong in this list.
		ES2TypeManager.types = new System.Collections.Generic.Dictionary<Type, ES2Type>();
		ES2TypeManager.types[typeof(UnityEngine.Texture2D)] = new ES2_Texture2D();
		ES2TypeManager.types[typeof(UnityEngine.BoneWeight)] = new ES2_BoneWeight();
		ES2TypeManager.types[typeof(UnityEngine.Bounds)] = new ES2_Bounds();
		ES2TypeManager.types[typeof(UnityEngine.Color)] = new ES2_Color();
		ES2TypeManager.types[typeof(UnityEngine.Color32)] = new ES2_Color32();
		ES2TypeManager.types[typeof(System.DateTime)] = new ES2_DateTime(); 
		ES2TypeManager.types[typeof(ES2AutoSaveManager)] = new ES2_ES2AutoSaveManager();
		ES2TypeManager.types[typeof(System.Enum)] = new ES2_Enum();
		ES2TypeManager.types[typeof(UnityEngine.Gradient)] = new ES2_Gradient();
		ES2TypeManager.types[typeof(UnityEngine.GradientAlphaKey)] = new ES2_GradientAlphaKey();
		ES2TypeManager.types[typeof(UnityEngine.GradientColorKey)] = new ES2_GradientColorKey();
		ES2TypeManager.types[typeof(UnityEngine.Material)] = new ES2_Material();
		ES2TypeManager.types[typeof(UnityEngine.Matrix4x4)] = new ES2_Matrix4x4();
		ES2TypeManager.types[typeof(UnityEngine.Mesh)] = new ES2_Mesh();
		ES2TypeManager.types[typeof(UnityEngine.Quaternion)] = new ES2_Quaternion();
		ES2TypeManager.types[typeof(UnityEngine.Rect)] = new ES2_Rect();
		ES2TypeManager.types[typeof(UnityEngine.Sprite)] = new ES2_Sprite();
		ES2TypeManager.types[typeof(UnityEngine.Texture)] = new ES2_Texture();
		ES2TypeManager.types[typeof(UnityEngine.Vector2)] = new ES2_Vector2();
		ES2TypeManager.types[typeof(UnityEngine.Vector3)] = new ES2_Vector3();
		ES2TypeManager.types[typeof(UnityEngine.Vector4)] = new ES2_Vector4();
		ES2TypeManager.types[typeof(UnityEngine.BoxCollider)] = new ES2_BoxCollider();
		ES2TypeManager.types[typeof(UnityEngine.CapsuleCollider)] = new ES2_CapsuleCollider();
		ES2TypeManager.types[typeof(UnityEngine.MeshCollider)] = new ES2_MeshCollider();
		ES2TypeManager.types[typeof(UnityEngine.PolygonCollider2D)] = new ES2_PolygonCollider2D();
		ES2TypeManager.types[typeof(UnityEngine.SkinnedMeshRenderer)] = new ES2_SkinnedMeshRenderer();
		ES2TypeManager.types[typeof(UnityEngine.SphereCollider)] = new ES2_SphereCollider();
		ES2TypeManager.types[typeof(UnityEngine.Transform)] = new ES2_Transform();
		ES2TypeManager.types[typeof(bool)] = new ES2_bool();
		ES2TypeManager.types[typeof(byte)] = new ES2_byte();
		ES2TypeManager.types[typeof(char)] = new ES2_char();
		ES2TypeManager.types[typeof(decimal)] = new ES2_decimal();
		ES2TypeManager.types[typeof(double)] = new ES2_double();
		ES2TypeManager.types[typeof(float)] = new ES2_float();
		ES2TypeManager.types[typeof(int)] = new ES2_int();
		ES2TypeManager.types[typeof(long)] = new ES2_long();
		ES2TypeManager.types[typeof(object)] = new ES2_object();
		ES2TypeManager.types[typeof(sbyte)] = new ES2_sbyte();
		ES2TypeManager.types[typeof(short)] = new ES2_short();
		ES2TypeManager.types[typeof(string)] = new ES2_string();
		ES2TypeManager.types[typeof(uint)] = new ES2_uint();
		ES2TypeManager.types[typeof(ulong)] = new ES2_ulong();
		ES2TypeManager.types[typeof(ushort)] = new ES2_ushort();
		ES2TypeManager.types[typeof(UnityEngine.AudioClip)] = new ES2_AudioClip();
		ES2TypeManager.types[typeof(UnityEngine.GameObject)] = new ES2_GameObject();
		// Set last, so ES2 is never marked ready while the table is only partly filled.
		ES2.initialised = true;
	}
}
