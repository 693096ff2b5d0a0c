/*
 * Exposes a RectTransform's layout to MoonSharp scripts as named properties plus one function,
 * layered on the base binding from ComponentProperties.CreateBinding(). Register chains each name,
 * taken from StringTable, to a static getter and setter. Single-axis setters read the whole
 * vector, swap one component with a TupleConversions helper and assign it back. This is needed
 * because Unity returns these vectors by value, and C# rejects assigning to a component of a
 * property's return value. The components that are not set keep their current values.
 */
using UnityEngine;
using UnityEngine.UI;
using MoonSharp.Interpreter;
using Achievements;
using Bindings;
using StringTables;

namespace Callbacks
{
	public static class RectTransformBindings
	{
		public static BindingRegistry Register()
		{
			return new UserDataBuilder<RectTransform>(StringTable.GetCachedString632(), ComponentProperties.CreateBinding())
				.AddProperty<Vector2>(StringTable.GetCachedString676(), GetAnchoredPosition, SetAnchoredPosition)
				.AddProperty<float>(StringTable.GetCachedString677(), GetAnchoredX, SetAnchoredX)
				.AddProperty<float>(StringTable.GetCachedString678(), GetAnchoredY, SetAnchoredY)
				.AddProperty<float>(StringTable.GetCachedString679(), GetRotation, SetRotation)
				.AddProperty<float>(StringTable.GetCachedString680(), GetRotationX, SetRotationX)
				.AddProperty<float>(StringTable.GetCachedString681(), GetRotationY, SetRotationY)
				.AddProperty<Vector3>(StringTable.GetString321(), GetScale, SetScale)
				.AddProperty<float>(StringTable.GetCachedString682(), GetScaleX, SetScaleX)
				.AddProperty<float>(StringTable.GetCachedString683(), GetScaleY, SetScaleY)
				.AddProperty<Vector2>(StringTable.GetCachedString684(), GetSize, SetSize)
				.AddProperty<float>(StringTable.GetCachedString658(), GetWidth, SetWidth)
				.AddProperty<float>(StringTable.GetCachedString659(), GetHeight, SetHeight)
				.AddProperty<Vector2>(StringTable.GetCachedString685(), GetAnchorMin, SetAnchorMin)
				.AddProperty<Vector2>(StringTable.GetCachedString686(), GetAnchorMax, SetAnchorMax)
				.AddProperty<Vector2>(StringTable.GetCachedString687(), GetOffsetMin, SetOffsetMin)
				.AddProperty<Vector2>(StringTable.GetCachedString688(), GetOffsetMax, SetOffsetMax)
				.AddProperty<Vector2>(StringTable.GetCachedString689(), GetPivot, SetPivot)
				.AddFunction(StringTable.GetCachedString690(), GetRect);
		}

		static Vector2 GetAnchoredPosition(RectTransform transform)
		{
			return transform.anchoredPosition;
		}
		static void SetAnchoredPosition(RectTransform transform, Vector2 value)
		{
			transform.anchoredPosition = value;
		}

		static float GetAnchoredX(RectTransform transform)
		{
			return transform.anchoredPosition.x;
		}
		static void SetAnchoredX(RectTransform transform, float value)
		{
			transform.anchoredPosition = TupleConversions.WithX(transform.anchoredPosition, value);
		}

		static float GetAnchoredY (RectTransform transform)
		{
			return transform.anchoredPosition.y;
		}
		static void SetAnchoredY(RectTransform transform, float value)
		{
			transform.anchoredPosition = TupleConversions.WithY(transform.anchoredPosition, value);
		}

		/// <summary>
		/// Rotation is the world-space Euler z angle, and Unity normalizes the angle it reads back,
		/// so setting -30 and then reading it gives 330.
		/// </summary>
		static float GetRotation(RectTransform transform)
		{
			return transform.eulerAngles.z;
		}
		/// <summary>
		/// Writing any one Euler component rebuilds the full rotation from all three, so the X and
		/// Y setters below follow the same read-modify-write path.
		/// </summary>
		static void SetRotation(RectTransform transform, float value)
		{
			transform.eulerAngles = TupleConversions.WithZ(transform.eulerAngles, value);
		}

		static float GetRotationX (RectTransform transform)
		{
			return transform.eulerAngles.x;
		}
		static void SetRotationX(RectTransform transform, float value)
		{
			transform.eulerAngles = TupleConversions.WithX(transform.eulerAngles, value);
		}

		static float GetRotationY(RectTransform transform)
		{
			return transform.eulerAngles.y;
		}
		static void SetRotationY(RectTransform transform, float value)
		{
			transform.eulerAngles = TupleConversions.WithY(transform.eulerAngles, value);
		}

		static Vector3 GetScale(RectTransform transform)
		{
			return transform.localScale;
		}
		/// <summary>
		/// z is forced to 1 whatever the script passes, so (2, 3, 5) becomes (2, 3, 1); the
		/// single-axis setters below keep the current z instead.
		/// </summary>
		static void SetScale(RectTransform transform, Vector3 value)
		{
			transform.localScale = new Vector3(value.x, value.y, 1.0f);
		}

		static float GetScaleX(RectTransform transform)
		{
			return transform.localScale.x;
		}
		static void SetScaleX(RectTransform transform, float value)
		{
			transform.localScale = TupleConversions.WithX(transform.localScale, value);
		}

		static float GetScaleY(RectTransform transform)
		{
			return transform.localScale.y;
		}
		static void SetScaleY(RectTransform transform, float value)
		{
			transform.localScale = TupleConversions.WithY(transform.localScale, value);
		}

		/// <summary>
		/// sizeDelta is the size relative to the span between the anchors, not the drawn size,
		/// unless both anchors coincide. With anchors at x 0 and 1 in a parent 200 wide, a
		/// sizeDelta.x of -20 gives a width of 180.
		/// </summary>
		static Vector2 GetSize(RectTransform transform)
		{
			return transform.sizeDelta;
		}
		static void SetSize(RectTransform transform, Vector2 value)
		{
			transform.sizeDelta = value;
		}

		/// <summary>
		/// Width and height read and write sizeDelta as well, so the same anchor caveat applies to
		/// them.
		/// </summary>
		static float GetWidth(RectTransform transform)
		{
			return transform.sizeDelta.x;
		}
		static void SetWidth(RectTransform transform, float value)
		{
			transform.sizeDelta = TupleConversions.WithX(transform.sizeDelta, value);
		}

		static float GetHeight(RectTransform transform)
		{
			return transform.sizeDelta.y;
		}
		static void SetHeight(RectTransform transform, float value)
		{
			transform.sizeDelta = TupleConversions.WithY(transform.sizeDelta, value);
		}

		/// <summary>
		/// Anchors are in normalized parent coordinates, where 0 is the parent's minimum edge and 1
		/// its maximum edge.
		/// </summary>
		static Vector2 GetAnchorMin(RectTransform transform)
		{
			return transform.anchorMin;
		}
		static void SetAnchorMin(RectTransform transform, Vector2 value)
		{
			transform.anchorMin = value;
		}

		static Vector2 GetAnchorMax(RectTransform transform)
		{
			return transform.anchorMax;
		}
		static void SetAnchorMax(RectTransform transform, Vector2 value)
		{
			transform.anchorMax = value;
		}

		/// <summary>
		/// Setting an offset moves the matching rect edge relative to its anchor, and Unity applies
		/// this by adjusting both anchoredPosition and sizeDelta.
		/// </summary>
		static Vector2 GetOffsetMin(RectTransform transform)
		{
			return transform.offsetMin;
		}
		static void SetOffsetMin(RectTransform transform, Vector2 value)
		{
			transform.offsetMin = value;
		}

		static Vector2 GetOffsetMax(RectTransform transform)
		{
			return transform.offsetMax;
		}
		static void SetOffsetMax(RectTransform transform, Vector2 value)
		{
			transform.offsetMax = value;
		}

		static Vector2 GetPivot(RectTransform transform)
		{
			return transform.pivot;
		}
		/// <summary>
		/// Changing the pivot leaves anchoredPosition as it is, so the rectangle shifts on screen
		/// around the unchanged position.
		/// </summary>
		static void SetPivot(RectTransform transform, Vector2 value)
		{
			transform.pivot = value;
		}

		/// <summary>
		/// Returns transform.rect, the local-space rectangle Unity derives from anchors, size and
		/// pivot, turned into a script value by TupleConversions.ToTuple.
		/// </summary>
		static DynValue GetRect(RectTransform transform, CallbackArguments args)
		{
			return TupleConversions.ToTuple(transform.rect);
		}
	}
}
