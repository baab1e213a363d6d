// Stand-in for Easy Save 2 (ES2), a paid Unity asset that no registry serves: the type table that
// ES2Init.cs fills, with an empty handler class for each type it names. Nothing is saved through it.
using System;
using System.Collections.Generic;

public static class ES2 { public static bool initialised; }
public static class ES2TypeManager { public static Dictionary<Type, ES2Type> types; }
/// <summary>
/// Declares no Write or Read members, unlike Easy Save 2's ES2Type, so these handlers can neither
/// write nor read a value.
/// </summary>
public abstract class ES2Type { }
public class ES2AutoSaveManager : UnityEngine.MonoBehaviour { }
public class ES2_Texture2D : ES2Type { }
public class ES2_BoneWeight : ES2Type { }
public class ES2_Bounds : ES2Type { }
public class ES2_Color : ES2Type { }
public class ES2_Color32 : ES2Type { }
public class ES2_DateTime : ES2Type { }
public class ES2_ES2AutoSaveManager : ES2Type { }
public class ES2_Enum : ES2Type { }
public class ES2_Gradient : ES2Type { }
public class ES2_GradientAlphaKey : ES2Type { }
public class ES2_GradientColorKey : ES2Type { }
public class ES2_Material : ES2Type { }
public class ES2_Matrix4x4 : ES2Type { }
public class ES2_Mesh : ES2Type { }
public class ES2_Quaternion : ES2Type { }
public class ES2_Rect : ES2Type { }
public class ES2_Sprite : ES2Type { }
public class ES2_Texture : ES2Type { }
public class ES2_Vector2 : ES2Type { }
public class ES2_Vector3 : ES2Type { }
public class ES2_Vector4 : ES2Type { }
public class ES2_BoxCollider : ES2Type { }
public class ES2_CapsuleCollider : ES2Type { }
public class ES2_MeshCollider : ES2Type { }
public class ES2_PolygonCollider2D : ES2Type { }
public class ES2_SkinnedMeshRenderer : ES2Type { }
public class ES2_SphereCollider : ES2Type { }
public class ES2_Transform : ES2Type { }
public class ES2_bool : ES2Type { }
public class ES2_byte : ES2Type { }
public class ES2_char : ES2Type { }
public class ES2_decimal : ES2Type { }
public class ES2_double : ES2Type { }
public class ES2_float : ES2Type { }
public class ES2_int : ES2Type { }
public class ES2_long : ES2Type { }
public class ES2_object : ES2Type { }
public class ES2_sbyte : ES2Type { }
public class ES2_short : ES2Type { }
public class ES2_string : ES2Type { }
public class ES2_uint : ES2Type { }
public class ES2_ulong : ES2Type { }
public class ES2_ushort : ES2Type { }
public class ES2_AudioClip : ES2Type { }
public class ES2_GameObject : ES2Type { }
