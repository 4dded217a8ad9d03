/*
 * Lays out a Unity widget as a box whose six faces are each pinned to a point on a parent or
 * target widget. Each face's anchor holds a target (none means the parent's volume), a relative
 * fraction along that axis and an offset. UpdateVolume detects changes and updates the parent and
 * targets first. It then rebuilds the box in newVolume through the Recalculate methods, optionally
 * reshapes it to a fixed aspect ratio, clamps the size and moves the transform to the pivot.
 * Anchor and size-limit reads go through properties that switch to a second set of fields when
 * Lockit reports the Persian language, and the offset, target and relative setters follow the same
 * switch. Editing helpers turn an existing placement into anchors snapped to 0, 0.5 or 1 of a
 * reference size.
 */
using UnityEngine;
using System;
using Dallato.Options;
using Assets.Code.Utils;
using Volume = Dallato.Volume;

namespace Dallato
{
	/// <summary>
	/// Widget that is anchored against other widgets.
	/// </summary>
	[ExecuteInEditMode]
	[AddComponentMenu("Dallato/Anchored Widget")]
	public class AnchoredWidget : Widget
	{
		#region FIELDS AND PROPERTIES
		
		/// <summary>
		/// Size limit read by the clamp in UpdateVolume; in Persian mode the persian field is
		/// returned instead of the plain one. MaxWidth, MinHeight and MaxHeight below work the same
		/// way.
		/// </summary>
		public FloatOption MinWidth {
			get {
				return Lockit.IsPersianLanguage ? persianMinWidth : minWidth;
			}
		}

		public FloatOption MaxWidth {
			get {
				return Lockit.IsPersianLanguage ? persianMaxWidth : maxWidth;
			}
		}

		public FloatOption MinHeight {
			get {
				return Lockit.IsPersianLanguage ? persianMinHeight : minHeight;
			}
		}

		public FloatOption MaxHeight {
			get {
				return Lockit.IsPersianLanguage ? persianMaxHeight : maxHeight;
			}
		}

		/// <summary>
		/// In Persian mode the AnchorOption's GetValue is handed the plain anchor as its argument;
		/// otherwise the plain anchor is returned. The other five anchor properties follow this
		/// pattern, and the Recalculate and constraint methods read anchors only through these
		/// properties.
		/// </summary>
		public Anchor LeftAnchor {
			get {
				return Lockit.IsPersianLanguage ? persianLeftAnchor.GetValue(leftAnchor) : leftAnchor;
			}
		}

		public Anchor RightAnchor {
			get {
				return Lockit.IsPersianLanguage ? persianRightAnchor.GetValue(rightAnchor) : rightAnchor;
			}
		}

		public Anchor TopAnchor {
			get {
				return Lockit.IsPersianLanguage ? persianTopAnchor.GetValue(topAnchor) : topAnchor;
			}
		}

		public Anchor BottomAnchor {
			get {
				return Lockit.IsPersianLanguage ? persianBottomAnchor.GetValue(bottomAnchor) : bottomAnchor;
			}
		}

		public Anchor BackAnchor {
			get {
				return Lockit.IsPersianLanguage ? persianBackAnchor.GetValue(backAnchor) : backAnchor;
			}
		}
		
		public Anchor FrontAnchor {
			get {
				return Lockit.IsPersianLanguage ? persianFrontAnchor.GetValue(frontAnchor) : frontAnchor;
			}
		}
		
		/// <summary>
		/// Gets or sets the width of the widget.
		/// </summary>
		/// <value>
		/// The width.
		/// </value>
		public override float Width {
			get {
				return volume.Width;
			}
			set {
				// Resizes by shifting the left and right offsets so the pivot stays put: left
				// moves by -pivot.x*delta and right by (1-pivot.x)*delta. With pivot.x 0.5 and
				// width going from 100 to 140, delta is 40, so left moves -20 and right +20. With
				// pivot.x 0, only the right edge moves, by +40. Assigning an unchanged width does
				// nothing, not even Revalidate.
				if (value != volume.Width) {
					float delta = value - volume.Width;
					MoveOffset(AnchorType.Left, -Pivot.x * delta);
					MoveOffset(AnchorType.Right, (1f - Pivot.x) * delta);
					volume.Width = value;
					Revalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets the height of the widget.
		/// </summary>
		/// <value>
		/// The height.
		/// </value>
		public override float Height {
			get {
				return volume.Height;
			}
			set {
				// Same pivot-preserving resize on the vertical axis: bottom shifts by
				// -pivot.y*delta and top by (1-pivot.y)*delta.
				if (value != volume.Height) {
					float delta = value - volume.Height;
					MoveOffset(AnchorType.Bottom, -Pivot.y * delta);
					MoveOffset(AnchorType.Top, (1f - Pivot.y) * delta);
					volume.Height = value;
					Revalidate();
				}
			}
		}

		public override float Depth {
			get {
				return volume.Depth;
			}
			set {
				// Depth resize using the back and front anchors and pivot.z, mirroring the Width
				// setter.
				if (value != volume.Depth) {
					var delta = value - volume.Depth;
					MoveOffset(AnchorType.Back, -Pivot.z * delta);
					MoveOffset(AnchorType.Front, (1 - Pivot.z) * delta);
					volume.Depth = value;
					Revalidate();
				}
			}
		}
		
		/// <summary>
		/// Volume taken from the parent widget on the last UpdateVolume that recomputed. It is the
		/// frame used by anchors that have no target.
		/// </summary>
		public Volume ParentVolume {
			get {
				return parentVolume;
			}
		}
		
		#endregion
		
		#region METHODS
		
		/// <summary>
		/// Writes an offset into the same storage the anchor properties read from. That is the
		/// Persian option's value when Persian mode is on and the option's Source is
		/// OptionSource.Value, and the plain field otherwise, including Persian mode with any other
		/// source. MoveOffset, SetTarget and SetRelative use the identical routing. A type outside
		/// the six cases is ignored.
		/// </summary>
		public void SetOffset(AnchorType type, float offset)
		{
			switch (type) {
				case AnchorType.Left:
				if (Lockit.IsPersianLanguage && persianLeftAnchor.Source == OptionSource.Value) {
						persianLeftAnchor.value.offset = offset;
					} else {
						leftAnchor.offset = offset;
					}
					break;
				case AnchorType.Right:
					if (Lockit.IsPersianLanguage && persianRightAnchor.Source == OptionSource.Value) {
						persianRightAnchor.value.offset = offset;
					} else {
						rightAnchor.offset = offset;
					}
					break;
				case AnchorType.Top:
					if (Lockit.IsPersianLanguage && persianTopAnchor.Source == OptionSource.Value) {
						persianTopAnchor.value.offset = offset;
					} else {
						topAnchor.offset = offset;
					}
					break;
				case AnchorType.Bottom:
					if (Lockit.IsPersianLanguage && persianBottomAnchor.Source == OptionSource.Value) {
						persianBottomAnchor.value.offset = offset;
					} else {
						bottomAnchor.offset = offset;
					}
					break;
				case AnchorType.Front:
					if (Lockit.IsPersianLanguage && persianFrontAnchor.Source == OptionSource.Value) {
						persianFrontAnchor.value.offset = offset;
					} else {
						frontAnchor.offset = offset;
					}
					break;
				case AnchorType.Back:
					if (Lockit.IsPersianLanguage && persianBackAnchor.Source == OptionSource.Value) {
						persianBackAnchor.value.offset = offset;
					} else {
						backAnchor.offset = offset;
					}
					break;
			}
		}

		/// <summary>
		/// Adds delta to the current offset rather than replacing it, so repeated calls accumulate.
		/// The Width, Height and Depth setters, Translate and SetLocalPosition all move edges
		/// through it.
		/// </summary>
		public void MoveOffset(AnchorType type, float delta)
		{
			switch (type) {
				case AnchorType.Left:
				if (Lockit.IsPersianLanguage && persianLeftAnchor.Source == OptionSource.Value) {
						persianLeftAnchor.value.offset += delta;
					} else {
						leftAnchor.offset += delta;
					}
					break;
				case AnchorType.Right:
					if (Lockit.IsPersianLanguage && persianRightAnchor.Source == OptionSource.Value) {
						persianRightAnchor.value.offset += delta;
					} else {
						rightAnchor.offset += delta;
					}
					break;
				case AnchorType.Top:
					if (Lockit.IsPersianLanguage && persianTopAnchor.Source == OptionSource.Value) {
						persianTopAnchor.value.offset += delta;
					} else {
						topAnchor.offset += delta;
					}
					break;
				case AnchorType.Bottom:
					if (Lockit.IsPersianLanguage && persianBottomAnchor.Source == OptionSource.Value) {
						persianBottomAnchor.value.offset += delta;
					} else {
						bottomAnchor.offset += delta;
					}
					break;
				case AnchorType.Front:
					if (Lockit.IsPersianLanguage && persianFrontAnchor.Source == OptionSource.Value) {
						persianFrontAnchor.value.offset += delta;
					} else {
						frontAnchor.offset += delta;
					}
					break;
				case AnchorType.Back:
					if (Lockit.IsPersianLanguage && persianBackAnchor.Source == OptionSource.Value) {
						persianBackAnchor.value.offset += delta;
					} else {
						backAnchor.offset += delta;
					}
					break;
			}
		}

		/// <summary>
		/// Sets which widget an edge is measured against; null makes the Recalculate methods fall
		/// back to parentVolume. Offset and relative are left as they are, so SetParent and the
		/// Set*Target helpers adjust them before calling this.
		/// </summary>
		public void SetTarget(AnchorType type, Widget target)
		{
			switch (type) {
				case AnchorType.Left:
				if (Lockit.IsPersianLanguage && persianLeftAnchor.Source == OptionSource.Value) {
						persianLeftAnchor.value.target = target;
					} else {
						leftAnchor.target = target;
					}
					break;
				case AnchorType.Right:
					if (Lockit.IsPersianLanguage && persianRightAnchor.Source == OptionSource.Value) {
						persianRightAnchor.value.target = target;
					} else {
						rightAnchor.target = target;
					}
					break;
				case AnchorType.Top:
					if (Lockit.IsPersianLanguage && persianTopAnchor.Source == OptionSource.Value) {
						persianTopAnchor.value.target = target;
					} else {
						topAnchor.target = target;
					}
					break;
				case AnchorType.Bottom:
					if (Lockit.IsPersianLanguage && persianBottomAnchor.Source == OptionSource.Value) {
						persianBottomAnchor.value.target = target;
					} else {
						bottomAnchor.target = target;
					}
					break;
				case AnchorType.Front:
					if (Lockit.IsPersianLanguage && persianFrontAnchor.Source == OptionSource.Value) {
						persianFrontAnchor.value.target = target;
					} else {
						frontAnchor.target = target;
					}
					break;
				case AnchorType.Back:
					if (Lockit.IsPersianLanguage && persianBackAnchor.Source == OptionSource.Value) {
						persianBackAnchor.value.target = target;
					} else {
						backAnchor.target = target;
					}
					break;
			}
		}

		/// <summary>
		/// Changes the fraction along the reference axis (0 at its minimum, 1 at its maximum in the
		/// Recalculate formulas) without touching the offset, so the edge moves on the next
		/// recompute.
		/// </summary>
		public void SetRelative(AnchorType type, float relative)
		{
			switch (type) {
				case AnchorType.Left:
					if (Lockit.IsPersianLanguage && persianLeftAnchor.Source == OptionSource.Value)
						persianLeftAnchor.value.relative = relative;
					else
						leftAnchor.relative = relative;
					break;
				case AnchorType.Right:
					if (Lockit.IsPersianLanguage && persianRightAnchor.Source == OptionSource.Value)
						persianRightAnchor.value.relative = relative;
					else
						rightAnchor.relative = relative;
					break;
				case AnchorType.Top:
					if (Lockit.IsPersianLanguage && persianTopAnchor.Source == OptionSource.Value)
						persianTopAnchor.value.relative = relative;
					else
						topAnchor.relative = relative;
					break;
				case AnchorType.Bottom:
					if (Lockit.IsPersianLanguage && persianBottomAnchor.Source == OptionSource.Value)
						persianBottomAnchor.value.relative = relative;
					else
						bottomAnchor.relative = relative;
					break;
				case AnchorType.Front:
					if (Lockit.IsPersianLanguage && persianFrontAnchor.Source == OptionSource.Value)
						persianFrontAnchor.value.relative = relative;
					else
						frontAnchor.relative = relative;
					break;
				case AnchorType.Back:
					if (Lockit.IsPersianLanguage && persianBackAnchor.Source == OptionSource.Value)
						persianBackAnchor.value.relative = relative;
					else
						backAnchor.relative = relative;
					break;
			}
		}
		
		/// <summary>
		/// Reads the target with the same routing as SetTarget. A value outside the six cases
		/// leaves the switch and raises ArgumentException.
		/// </summary>
		public Widget GetTarget(AnchorType anchorType)
		{
			switch (anchorType) {
				case AnchorType.Left:
					if (Lockit.IsPersianLanguage && persianLeftAnchor.Source == OptionSource.Value)
						return persianLeftAnchor.value.target;
					else
						return leftAnchor.target;
				case AnchorType.Right:
					if (Lockit.IsPersianLanguage && persianRightAnchor.Source == OptionSource.Value)
						return persianRightAnchor.value.target;
					else
						return rightAnchor.target;
				case AnchorType.Top:
					if (Lockit.IsPersianLanguage && persianTopAnchor.Source == OptionSource.Value)
						return persianTopAnchor.value.target;
					else
						return topAnchor.target;
				case AnchorType.Bottom:
					if (Lockit.IsPersianLanguage && persianBottomAnchor.Source == OptionSource.Value)
						return persianBottomAnchor.value.target;
					else
						return bottomAnchor.target;
				case AnchorType.Front:
					if (Lockit.IsPersianLanguage && persianFrontAnchor.Source == OptionSource.Value)
						return persianFrontAnchor.value.target;
					else
						return frontAnchor.target;
				case AnchorType.Back:
					if (Lockit.IsPersianLanguage && persianBackAnchor.Source == OptionSource.Value)
						return persianBackAnchor.value.target;
					else
						return backAnchor.target;
			}
			throw new ArgumentException("Wrong anchor type: " + anchorType);
		}
		
		/// <summary>
		/// Relative counterpart of GetTarget, with the same routing and the same exception for an
		/// unknown type.
		/// </summary>
		public float GetRelative(AnchorType anchorType)
		{
			switch (anchorType) {
				case AnchorType.Left:
					if (Lockit.IsPersianLanguage && persianLeftAnchor.Source == OptionSource.Value)
						return persianLeftAnchor.value.relative;
					else
						return leftAnchor.relative;
				case AnchorType.Right:
					if (Lockit.IsPersianLanguage && persianRightAnchor.Source == OptionSource.Value)
						return persianRightAnchor.value.relative;
					else
						return rightAnchor.relative;
				case AnchorType.Top:
					if (Lockit.IsPersianLanguage && persianTopAnchor.Source == OptionSource.Value)
						return persianTopAnchor.value.relative;
					else
						return topAnchor.relative;
				case AnchorType.Bottom:
					if (Lockit.IsPersianLanguage && persianBottomAnchor.Source == OptionSource.Value)
						return persianBottomAnchor.value.relative;
					else
						return bottomAnchor.relative;
				case AnchorType.Front:
					if (Lockit.IsPersianLanguage && persianFrontAnchor.Source == OptionSource.Value)
						return persianFrontAnchor.value.relative;
					else
						return frontAnchor.relative;
				case AnchorType.Back:
					if (Lockit.IsPersianLanguage && persianBackAnchor.Source == OptionSource.Value)
						return persianBackAnchor.value.relative;
					else
						return backAnchor.relative;
			}
			throw new ArgumentException("Wrong anchor type: " + anchorType);
		}
		
		/// <summary>
		/// Forces height to width/fixedAspect while keeping the pivot's y fixed. It then
		/// back-solves the bottom and top offsets so that RecalculateBottomAnchor and
		/// RecalculateTopAnchor would rebuild exactly this box. Example: YMin 0, height 100,
		/// pivot.y 0.5, width 200 and fixedAspect 4 give height 50 and YMin 0 + 50 - 25 = 25.
		/// </summary>
		private void ApplyHeightConstraint() {
			newVolume.YMin = newVolume.YMin + newVolume.Height * Pivot.y - newVolume.Width / fixedAspect * Pivot.y;
			newVolume.Height = newVolume.Width / fixedAspect;
			
			Widget bottomTarget;
			// The offset is the gap between the new edge and the anchor point. With no target that
			// point is parentVolume.YMin + relative*height; with a target it is the target's
			// anchored y mapped into this widget's parent space.
			if (BottomAnchor.target == null) {
				SetOffset(AnchorType.Bottom, newVolume.YMin - (parentVolume.YMin + BottomAnchor.relative * parentVolume.Height));
			} else {
				bottomTarget = BottomAnchor.target;
				bottomTarget.UpdateVolume();
				// Maps from the target's local space into this widget's parent space, where
				// newVolume lives; only the y of the mapped point is used.
				Matrix4x4 g = transform.parent.worldToLocalMatrix * bottomTarget.transform.localToWorldMatrix;
				Vector3 topPos = g.MultiplyPoint3x4(new Vector3(0,
				                                                bottomTarget.volume.YMin + bottomTarget.volume.Height * BottomAnchor.relative,
				                                                0)
				                                   );
				SetOffset(AnchorType.Bottom, newVolume.YMin - topPos.y);
			}
			
			// The top edge uses YMax, the new bottom plus the new height, measured against the top
			// anchor's point.
			if (TopAnchor.target == null) {
				SetOffset(AnchorType.Top, newVolume.YMax - (parentVolume.YMin + TopAnchor.relative * parentVolume.Height));
			} else {
				var topTarget = TopAnchor.target;
				topTarget.UpdateVolume();
				Matrix4x4 g = transform.parent.worldToLocalMatrix * topTarget.transform.localToWorldMatrix;
				Vector3 topPos = g.MultiplyPoint3x4(new Vector3(0,
				                                                topTarget.volume.YMin + topTarget.volume.Height * TopAnchor.relative,
				                                                0)
				                                   );
				SetOffset(AnchorType.Top, newVolume.YMax - topPos.y);
			}
		}
		/// <summary>
		/// Width counterpart: the width becomes height*fixedAspect around the pivot's x, and the
		/// left and right offsets are rewritten to match. Example: XMin 0, width 200, height 100,
		/// pivot.x 0 and fixedAspect 1 give width 100 with XMin unchanged.
		/// </summary>
		private void ApplyWidthConstraint() {
			newVolume.XMin = newVolume.XMin + newVolume.Width * Pivot.x - newVolume.Height * fixedAspect * Pivot.x;
			newVolume.Width = newVolume.Height * fixedAspect;
			
			Widget leftTarget;
			if (LeftAnchor.target == null) {
				SetOffset(AnchorType.Left, newVolume.XMin - (parentVolume.XMin + LeftAnchor.relative * parentVolume.Width));
			} else {
				leftTarget = LeftAnchor.target;
				leftTarget.UpdateVolume();
				Matrix4x4 g = transform.parent.worldToLocalMatrix * leftTarget.transform.localToWorldMatrix;
				Vector3 leftPos = g.MultiplyPoint3x4(new Vector3(leftTarget.volume.XMin + leftTarget.volume.Width * LeftAnchor.relative,
				                                                0,
				                                                0)
				                                    );
				SetOffset(AnchorType.Left, newVolume.XMin - leftPos.x);
			}
			
			if (RightAnchor.target == null) {
				SetOffset(AnchorType.Right, newVolume.XMax - (parentVolume.XMin + RightAnchor.relative * parentVolume.Width));
			} else {
				var rightTarget = RightAnchor.target;
				rightTarget.UpdateVolume();
				Matrix4x4 g = transform.parent.worldToLocalMatrix * rightTarget.transform.localToWorldMatrix;
				Vector3 rightPos = g.MultiplyPoint3x4(new Vector3(rightTarget.volume.XMin + rightTarget.volume.Width * RightAnchor.relative,
				                                                 0,
				                                                 0)
				                                     );
				SetOffset(AnchorType.Right, newVolume.XMax - rightPos.x);
			}
		}
		/// <summary>
		/// Reshapes the four planar edges according to anchorConstraint; None matches no branch and
		/// does nothing. AdjustHeight and AdjustWidth first place the edges from the anchors, then
		/// derive one side from the other. Back and front are not handled here; UpdateVolume
		/// recalculates them afterward.
		/// </summary>
		public void ApplyConstraint() {
			if (anchorConstraint == AnchorConstraint.AdjustHeight) {
				RecalculateLeftAnchor();
				RecalculateRightAnchor();
				RecalculateBottomAnchor();
				RecalculateTopAnchor();
				ApplyHeightConstraint();
			} else if (anchorConstraint == AnchorConstraint.AdjustWidth) {
				RecalculateLeftAnchor();
				RecalculateRightAnchor();
				RecalculateBottomAnchor();
				RecalculateTopAnchor();
				ApplyWidthConstraint();
			} else if (anchorConstraint == AnchorConstraint.Fill) {
				// Fill clears the planar offsets so the box starts as the full anchored region,
				// then grows the short side. For a 200x100 region with fixedAspect 1, the ratio 2
				// >= 1 takes the height path and gives 200x200 around the pivot, overflowing the
				// region. A zero height makes the ratio infinite and also takes the height path. A
				// 0/0 ratio is NaN, which fails the comparison and takes the width path.
				SetOffset(AnchorType.Left, 0);
				SetOffset(AnchorType.Right, 0);
				SetOffset(AnchorType.Top, 0);
				SetOffset(AnchorType.Bottom, 0);
				RecalculateLeftAnchor();
				RecalculateRightAnchor();
				RecalculateBottomAnchor();
				RecalculateTopAnchor();
				if (newVolume.Width / newVolume.Height >= fixedAspect) {
					ApplyHeightConstraint();
				} else {
					ApplyWidthConstraint();
				}
			} else if (anchorConstraint == AnchorConstraint.Fit) {
				// Fit also starts from the anchored region but shrinks the long side: the same
				// 200x100 region with fixedAspect 1 takes the width path and becomes 100x100,
				// staying inside.
				SetOffset(AnchorType.Left, 0);
				SetOffset(AnchorType.Right, 0);
				SetOffset(AnchorType.Top, 0);
				SetOffset(AnchorType.Bottom, 0);
				RecalculateLeftAnchor();
				RecalculateRightAnchor();
				RecalculateBottomAnchor();
				RecalculateTopAnchor();
				if (newVolume.Width / newVolume.Height >= fixedAspect) {
					ApplyWidthConstraint();
				} else {
					ApplyHeightConstraint();
				}
			}
		}
		
		/// <summary>
		/// Places newVolume.XMin at the anchor point plus the offset. Without a target that is
		/// parentVolume.XMin + relative*parentVolume.Width + offset, so XMin -50, width 100,
		/// relative 1 and offset -10 give 40. A target is brought up to date first, except when the
		/// target is this widget, where calling UpdateVolume would re-enter the pass already
		/// running.
		/// </summary>
		private void RecalculateLeftAnchor() {
			if (LeftAnchor.target == null) {
				newVolume.XMin = parentVolume.XMin + LeftAnchor.relative * parentVolume.Width + LeftAnchor.offset;
			} else {
				var target = LeftAnchor.target;
				if (target != this) {
					target.UpdateVolume();
				}
				// transform.parent must be non-null here; UpdateVolume only reaches these methods
				// inside its parent != null branch. The anchor point is built in target-local
				// coordinates from the target's volume and mapped into this widget's parent space.
				Matrix4x4 g = transform.parent.worldToLocalMatrix * target.transform.localToWorldMatrix;
				Vector3 leftPos = g.MultiplyPoint3x4(new Vector3(target.volume.XMin + target.volume.Width * LeftAnchor.relative,
				                                                0,
				                                                0)
				                                    );
				newVolume.XMin = leftPos.x + LeftAnchor.offset;
			}
		}
		/// <summary>
		/// Same as the left edge but writes XMax. With the default right anchor (relative 1, offset
		/// 0) and no target, the right edge lands on the parent's right edge.
		/// </summary>
		private void RecalculateRightAnchor() {
			if (RightAnchor.target == null) {
				newVolume.XMax = parentVolume.XMin + RightAnchor.relative * parentVolume.Width + RightAnchor.offset;
			} else {
				var target = RightAnchor.target;
				if (target != this) {
					target.UpdateVolume();
				}
				Matrix4x4 g = transform.parent.worldToLocalMatrix * target.transform.localToWorldMatrix;
				Vector3 rightPos = g.MultiplyPoint3x4(new Vector3(target.volume.XMin + target.volume.Width * RightAnchor.relative,
				                                                 0,
				                                                 0)
				                                     );
				newVolume.XMax = rightPos.x + RightAnchor.offset;
			}
		}
		/// <summary>
		/// Vertical counterpart writing YMin, using only the y of the mapped point.
		/// </summary>
		private void RecalculateBottomAnchor() {
			if (BottomAnchor.target == null) {
				newVolume.YMin = parentVolume.YMin + BottomAnchor.relative * parentVolume.Height + BottomAnchor.offset;
			} else {
				var target = BottomAnchor.target;
				if (target != this) {
					target.UpdateVolume();
				}
				Matrix4x4 g = transform.parent.worldToLocalMatrix * target.transform.localToWorldMatrix;
				Vector3 bottomPos = g.MultiplyPoint3x4(new Vector3(0,
				                                                   target.volume.YMin + target.volume.Height * BottomAnchor.relative,
				                                                   0)
				                                      );
				newVolume.YMin = bottomPos.y + BottomAnchor.offset;
			}
		}
		/// <summary>
		/// Writes YMax. Like the bottom anchor, it measures from the reference volume's YMin, so
		/// relative 1 means its top.
		/// </summary>
		private void RecalculateTopAnchor() {
			if (TopAnchor.target == null) {
				newVolume.YMax = parentVolume.YMin + TopAnchor.relative * parentVolume.Height + TopAnchor.offset;
			} else {
				var target = TopAnchor.target;
				if (target != this) {
					target.UpdateVolume();
				}
				Matrix4x4 g = transform.parent.worldToLocalMatrix * target.transform.localToWorldMatrix;
				Vector3 topPos = g.MultiplyPoint3x4(new Vector3(0,
				                                                target.volume.YMin + target.volume.Height * TopAnchor.relative,
				                                                0)
				                                   );
				newVolume.YMax = topPos.y + TopAnchor.offset;
			}
		}

		/// <summary>
		/// Writes ZMin. UpdateVolume calls it after ApplyConstraint because the constraints never
		/// touch depth.
		/// </summary>
		public void RecalculateBackAnchor() {
			if (BackAnchor.target == null) {
				newVolume.ZMin = parentVolume.ZMin + BackAnchor.relative * parentVolume.Depth + BackAnchor.offset;
			} else {
				var target = BackAnchor.target;
				if (target != this) {
					target.UpdateVolume();
				}
				Matrix4x4 g = transform.parent.worldToLocalMatrix * target.transform.localToWorldMatrix;
				Vector3 bottomPos = g.MultiplyPoint3x4(new Vector3(0,
				                                                   0,
				                                                   target.volume.ZMin + target.volume.Depth * BackAnchor.relative)
				                                      );
				newVolume.ZMin = bottomPos.z + BackAnchor.offset;
			}
		}
		/// <summary>
		/// Writes ZMax. With the default front anchor (relative 1, offset -20) and no target, it
		/// sits 20 below the parent's ZMin + Depth.
		/// </summary>
		public void RecalculateFrontAnchor() {
			if (FrontAnchor.target == null) {
				newVolume.ZMax = parentVolume.ZMin + FrontAnchor.relative * parentVolume.Depth + FrontAnchor.offset;
			} else {
				var target = FrontAnchor.target;
				if (target != this) {
					target.UpdateVolume();
				}
				Matrix4x4 g = transform.parent.worldToLocalMatrix * target.transform.localToWorldMatrix;
				Vector3 topPos = g.MultiplyPoint3x4(new Vector3(0,
				                                                0,
				                                                target.volume.ZMin + target.volume.Depth * FrontAnchor.relative)
				                                   );
				newVolume.ZMax = topPos.z + FrontAnchor.offset;
			}
		}
		
		/// <summary>
		/// Recomputes the box only when something it depends on changed, and otherwise returns
		/// early. Any of these sets hasChanged: color, any of the six resolved anchors, the
		/// transform's parent, the pivot, the parent Widget's own hasChanged, any of the four size
		/// limits, or any anchor target's hasChanged. Nothing in this method clears hasChanged.
		/// </summary>
		public override void UpdateVolume()
		{
			// Read once; the method takes its parent and localPosition from it and writes the new
			// position through it.
			var transform = base.transform;
			
			// Check if anchors have changed
			var anchorsChanged = LeftAnchor.IsEqual(ref last_leftAnchor) &&
							RightAnchor.IsEqual(ref last_rightAnchor) &&
							BottomAnchor.IsEqual(ref last_bottomAnchor) &&
							TopAnchor.IsEqual(ref last_topAnchor) &&
							BackAnchor.IsEqual(ref last_backAnchor) &&							
							FrontAnchor.IsEqual(ref last_frontAnchor);
			// The color snapshot is refreshed at once, while the anchor snapshots are stored only
			// after a change is confirmed.
			if (Color != last_color) {
				hasChanged = true;
				last_color = Color;
			}
			// anchorsChanged is true only when all six resolved anchors match their snapshots, so
			// its negation is what signals a change.
			if (!anchorsChanged) {
				hasChanged = true;
			}
			
			// Check if the parent has changed
			if (transform.parent != parent) {
				// The cached parent drives the parent != null branch below, so reparenting in the
				// hierarchy is picked up on the next call.
				parent = transform.parent;
				hasChanged = true;
			}
			
			// Check if pivot changed
			if (Pivot != LastPivot) {
				// This only sets the flag; the method does not store a new LastPivot.
				hasChanged = true;
			}
			
			// Checked only while nothing else has flagged a change; a parent Widget still marked
			// as changed forces this one to follow.
			if (!hasChanged && parent != null) {
				var w = parent.GetComponent<Widget>();
				if (w != null && w.hasChanged) {
					hasChanged = true;
				}
			}
			
			// Check width and height constraints
			if (last_minWidth == null || !FloatOptionEquals(MinWidth, last_minWidth)) {
				// Size limits are compared with FloatOptionEquals. The snapshots start with source
				// Inherited and value float.MinValue, and CopyFrom refreshes them in place.
				hasChanged = true;
				last_minWidth.CopyFrom(MinWidth);
			}
			if (last_maxWidth == null || !FloatOptionEquals(MaxWidth, last_maxWidth)) {
				hasChanged = true;
				last_maxWidth.CopyFrom(MaxWidth);
			}
			if (last_minHeight == null || !FloatOptionEquals(MinHeight, last_minHeight)) {
				hasChanged = true;
				last_minHeight.CopyFrom(MinHeight);
			}
			if (last_maxHeight == null || !FloatOptionEquals(MaxHeight, last_maxHeight)) {
				hasChanged = true;
				last_maxHeight.CopyFrom(MaxHeight);
			}
			
			// If the widget has not changed, check whether the target has changed
			if (!hasChanged && 
			    ((LeftAnchor.target != null && LeftAnchor.target.hasChanged) ||
			    (RightAnchor.target != null && RightAnchor.target.hasChanged) ||
			    (BottomAnchor.target != null && BottomAnchor.target.hasChanged) ||
			    (TopAnchor.target != null && TopAnchor.target.hasChanged) ||
			     (BackAnchor.target != null && BackAnchor.target.hasChanged) ||
				 (FrontAnchor.target != null && FrontAnchor.target.hasChanged))) {
				// Targets are consulted last and only when nothing else changed. Their flags are
				// read as they stand from their own earlier updates; the targets are refreshed
				// later inside the Recalculate methods.
				hasChanged = true;
			}
			
			if (hasChanged) {
				// On the unchanged path the method returns before touching parentVolume, volume or
				// the transform, so the snapshots keep their old values.
				last_leftAnchor = LeftAnchor;
				last_rightAnchor = RightAnchor;
				last_bottomAnchor = BottomAnchor;
				last_topAnchor = TopAnchor;
				last_backAnchor = BackAnchor;
				last_frontAnchor = FrontAnchor;
			} else {
				return;
			}
		
			// If the parent is not null, we are going to cast it into a widget
			if (parent != null) {
				// The parent Transform's Widget is preferred, with the Root instance's Widget as
				// the fallback. If neither exists, the widget measures against its own volume and
				// uses its own color.
				Widget parentWidget = parent.GetComponent<Widget>();
				if (parentWidget == null) parentWidget = Root.GetInstance().GetComponent<Widget>();
				if (parentWidget != null) {
					// Update parent widget, and get its container
					parentWidget.UpdateVolume();
					// The parent is updated first so parentVolume is current before any untargeted
					// anchor reads it. A parent that is itself an AnchoredWidget climbs its own
					// chain the same way.
					parentVolume = parentWidget.volume;
					// Colors multiply down the hierarchy component by component: a parent derived
					// color of (1,1,1,0.5) times a Color of (1,0,0,1) gives (1,0,0,0.5).
					derivedColor = parentWidget.derivedColor * Color;
					
					// An uninitialized parent marks this widget uninitialized too; this method
					// never sets the flag back to true.
					if (!parentWidget.isInitialized)
						isInitialized = false;
				} else {
					parentVolume = volume;
					derivedColor = Color;
				}
				
				// With a constraint active, ApplyConstraint computes the four planar edges and may
				// rewrite their offsets. The depth edges always come from their anchors.
				if (anchorConstraint != AnchorConstraint.None) {
					ApplyConstraint();
					RecalculateBackAnchor();
					RecalculateFrontAnchor();
				} else {
					RecalculateLeftAnchor();
					RecalculateRightAnchor();
					RecalculateBottomAnchor();
					RecalculateTopAnchor();
					RecalculateBackAnchor();
					RecalculateFrontAnchor();
				}
				
				// newVolume is copied into volume before the clamp, so the clamp sees the anchored
				// size.
				volume.Set(newVolume);
				// float.MinValue and float.MaxValue are the values handed to each option's
				// GetValue, so a limit that yields them leaves that side unbounded. Only width and
				// height are clamped; depth is not.
				volume.Width = Mathf.Clamp(volume.Width, MinWidth.GetValue(float.MinValue), MaxWidth.GetValue(float.MaxValue));
				volume.Height = Mathf.Clamp(volume.Height, MinHeight.GetValue(float.MinValue), MaxHeight.GetValue(float.MaxValue));
				
				// Sometimes localpositions become NaN for some reason. We should avoid ruining the screen display
				if (!float.IsNaN(transform.localPosition.x) &&
					!float.IsNaN(transform.localPosition.y) &&
					!float.IsNaN(transform.localPosition.z)) {
					// Pivot position in parent space: XMin 10, width 100 and pivot.x 0.5 give x
					// 60. localPosition caches the same value for GetLocalPosition and
					// SetLocalPosition.
					localPosition = transform.localPosition = new Vector3(
																	volume.XMin + volume.Width * Pivot.x,
																	volume.YMin + volume.Height * Pivot.y,
																	volume.ZMin + volume.Depth * Pivot.z);
					// The volume's X, Y and Z are then set relative to the pivot, which is now the
					// transform's origin: width 100 and pivot.x 0.5 give X = -50.
					volume.X = -volume.Width * Pivot.x;
					volume.Y = -volume.Height * Pivot.y;
					volume.Z = -volume.Depth * Pivot.z;
				}
			}
		}

		/// <summary>
		/// Compares the raw source and value fields rather than a resolved GetValue result, so a
		/// change of source alone counts as a change.
		/// </summary>
		private bool FloatOptionEquals(FloatOption f1, FloatOption f2)
		{
			return f1.source == f2.source && f1.value == f2.value;
		}

		/// <summary>
		/// Shifts both edges of each axis by the same amount, moving the widget without resizing
		/// it. Unlike SetLocalPosition, it also shifts edges that have a target. Depth offsets are
		/// left unchanged when z keeps its default of 0.
		/// </summary>
		public override void Translate(float x, float y, float z = 0f)
		{
			MoveOffset(AnchorType.Left, x);
			MoveOffset(AnchorType.Right, x);
			MoveOffset(AnchorType.Top, y);
			MoveOffset(AnchorType.Bottom, y);
			
			MoveOffset(AnchorType.Back, z);
			MoveOffset(AnchorType.Front, z);
		}
		
		/// <summary>
		/// Re-snaps an anchor without moving its edge. The edge's distance from the reference
		/// minimum, relative*size + offset, is fed to the three-argument overload.
		/// </summary>
		private void SetNearestRelativeAnchor(ref Anchor anchor, float parentSize) {
			SetNearestRelativeAnchor(ref anchor, parentSize, anchor.relative * parentSize + anchor.offset);
		}
		
		/// <summary>
		/// Picks relative 0, 0.5 or 1 by the quarter band the edge falls in, then sets the offset
		/// so relative*parentSize + offset still equals edge. With parentSize 200: edge 180 gives
		/// relative 1 and offset -20, edge 100 gives 0.5 and 0, edge 30 gives 0 and 30. Edges
		/// exactly at 150 or 50 take the lower band because the tests are strict. A parentSize of 0
		/// sends any positive edge to relative 1.
		/// </summary>
		private void SetNearestRelativeAnchor(ref Anchor anchor, float parentSize, float edge) {
			if (edge > parentSize*0.75f) {
				anchor.relative = 1;
				anchor.offset = edge - parentSize;
			} else if (edge > parentSize*0.25f) {
				anchor.relative = 0.5f;
				anchor.offset = edge - parentSize * 0.5f;
			} else {
				anchor.relative = 0;
				anchor.offset = edge;
			}
		}
		
		/// <summary>
		/// Sets one anchor to a given relative and derives the offset that keeps the current edge
		/// in place. The reference is the anchor's target, or the parent when there is none.
		/// axisMask (1,0) picks x and (0,1) picks y; maxMask (1,0) picks the min corner and (0,1)
		/// the max corner. Example with axisMask (1,0), maxMask (0,1), reference XMin 0, width 200,
		/// relative 1 and max.x 180: offset = 180 - 0 - 200 = -20.
		/// </summary>
		private void SetRelativeAnchorHelper(ref Anchor anchor, Vector2 axisMask, Vector2 maxMask, float relative) {
			Transform parentTransform = anchor.target != null ? anchor.target.transform : this.transform.parent;
			Volume parentVolume = anchor.target != null ? anchor.target.volume : this.parentVolume;
			
			// The widget's own min and max corners are mapped into the reference frame's local
			// space before measuring.
			Matrix4x4 transform = parentTransform.transform.worldToLocalMatrix * this.transform.localToWorldMatrix;
			Vector3 min = transform.MultiplyPoint3x4(new Vector3(volume.XMin, volume.YMin, volume.ZMin));
			Vector3 max = transform.MultiplyPoint3x4(new Vector3(volume.XMax, volume.YMax, volume.ZMax));
			
			anchor.relative = relative;
			anchor.offset = axisMask.x * (maxMask.x * min.x + maxMask.y * max.x - parentVolume.XMin - parentVolume.Width * relative) +
							axisMask.y * (maxMask.x * min.y + maxMask.y * max.y - parentVolume.YMin - parentVolume.Height * relative);
		}
		
		/// <summary>
		/// Snaps all six plain anchor fields, ignoring targets and Persian mode. The sizes come
		/// from parentVolume, which is set in UpdateVolume, so they are those of the last
		/// recompute.
		/// </summary>
		public void SetNearestRelativeAnchors() {
			SetNearestRelativeAnchor(ref leftAnchor, parentVolume.Width);
			SetNearestRelativeAnchor(ref rightAnchor, parentVolume.Width);
			SetNearestRelativeAnchor(ref bottomAnchor, parentVolume.Height);
			SetNearestRelativeAnchor(ref topAnchor, parentVolume.Height);
			SetNearestRelativeAnchor(ref backAnchor, parentVolume.Depth);
			SetNearestRelativeAnchor(ref frontAnchor, parentVolume.Depth);
		}
		
		/// <summary>
		/// Reparents, choosing anchors that describe the widget's current box relative to
		/// newParent. Its corners are mapped into newParent's local space, measured from
		/// newParent's volume minimum and snapped to 0, 0.5 or 1 of newParent's size. The snapping
		/// writes the plain anchor fields directly; SetTarget then points all six edges at
		/// newParent through the usual routing. The final SetParent passes false, keeping local
		/// rather than world values until the next UpdateVolume places the widget from its anchors.
		/// </summary>
		public override void SetParent(Widget newParent) {
			Matrix4x4 transform = newParent.transform.worldToLocalMatrix * this.transform.localToWorldMatrix;
			Vector3 min = transform.MultiplyPoint3x4(new Vector3(this.volume.XMin, this.volume.YMin, this.volume.ZMin));
			Vector3 max = transform.MultiplyPoint3x4(new Vector3(this.volume.XMax, this.volume.YMax, this.volume.ZMax));
			
			SetNearestRelativeAnchor(ref leftAnchor, newParent.volume.Width, min.x - newParent.volume.XMin);
			SetNearestRelativeAnchor(ref rightAnchor, newParent.volume.Width, max.x - newParent.volume.XMin);
			SetNearestRelativeAnchor(ref bottomAnchor, newParent.volume.Height, min.y - newParent.volume.YMin);
			SetNearestRelativeAnchor(ref topAnchor, newParent.volume.Height, max.y - newParent.volume.YMin);
			SetNearestRelativeAnchor(ref backAnchor, newParent.volume.Depth, min.z - newParent.volume.ZMin);
			SetNearestRelativeAnchor(ref frontAnchor, newParent.volume.Depth, max.z - newParent.volume.ZMin);
			
			SetTarget(AnchorType.Left, newParent);
			SetTarget(AnchorType.Right, newParent);
			SetTarget(AnchorType.Bottom, newParent);
			SetTarget(AnchorType.Top, newParent);
			SetTarget(AnchorType.Back, newParent);
			SetTarget(AnchorType.Front, newParent);
			
			this.transform.SetParent(newParent.transform, false);
		}
		
		/// <summary>
		/// Retargets the left edge only: the min corner's x in target space, measured from the
		/// target's XMin, is snapped before the target is set. SetRightTarget, SetBottomTarget and
		/// SetTopTarget do the same with the max x, min y and max y.
		/// </summary>
		public void SetLeftTarget(Widget target) {
			Matrix4x4 transform = target.transform.worldToLocalMatrix * this.transform.localToWorldMatrix;
			Vector3 min = transform.MultiplyPoint3x4(new Vector3(this.volume.XMin, this.volume.YMin, this.volume.ZMin));
			
			SetNearestRelativeAnchor(ref leftAnchor, target.volume.Width, min.x - target.volume.XMin);
			SetTarget(AnchorType.Left, target);
		}
		
		public void SetRightTarget(Widget target) {
			Matrix4x4 transform = target.transform.worldToLocalMatrix * this.transform.localToWorldMatrix;
			Vector3 max = transform.MultiplyPoint3x4(new Vector3(this.volume.XMax, this.volume.YMax, this.volume.ZMax));
			
			SetNearestRelativeAnchor(ref rightAnchor, target.volume.Width, max.x - target.volume.XMin);
			SetTarget(AnchorType.Right, target);
		}
		
		public void SetBottomTarget(Widget target) {
			Matrix4x4 transform = target.transform.worldToLocalMatrix * this.transform.localToWorldMatrix;
			Vector3 min = transform.MultiplyPoint3x4(new Vector3(this.volume.XMin, this.volume.YMin, this.volume.ZMin));
			
			SetNearestRelativeAnchor(ref bottomAnchor, target.volume.Height, min.y - target.volume.YMin);
			SetTarget(AnchorType.Bottom, target);
		}
		
		public void SetTopTarget(Widget target) {
			Matrix4x4 transform = target.transform.worldToLocalMatrix * this.transform.localToWorldMatrix;
			Vector3 max = transform.MultiplyPoint3x4(new Vector3(this.volume.XMax, this.volume.YMax, this.volume.ZMax));
			
			SetNearestRelativeAnchor(ref topAnchor, target.volume.Height, max.y - target.volume.YMin);
			SetTarget(AnchorType.Top, target);
		}

		/// <summary>
		/// Sets relatives for the four planar edges only, leaving back and front alone. Offsets are
		/// kept, so the edges move on the next recompute.
		/// </summary>
		public void SetRelativeAnchors(float left, float bottom, float right, float top)
		{
			SetRelative(AnchorType.Left, left);
			SetRelative(AnchorType.Bottom, bottom);
			SetRelative(AnchorType.Right, right);
			SetRelative(AnchorType.Top, top);
		}

		/// <summary>
		/// Replaces the four planar offsets outright, whereas Translate and the size setters add to
		/// them.
		/// </summary>
		public void SetOffsetAnchors(float left, float bottom, float right, float top)
		{
			SetOffset(AnchorType.Left, left);
			SetOffset(AnchorType.Bottom, bottom);
			SetOffset(AnchorType.Right, right);
			SetOffset(AnchorType.Top, top);
		}
		
		/// <summary>
		/// Returns Vector3.zero until UpdateVolume has stored a pivot position.
		/// </summary>
		public override Vector3 GetLocalPosition() {
			return localPosition ?? Vector3.zero;
		}
		
		public bool HasLocalPosition() {
			return localPosition != null;
		}
		
		/// <summary>
		/// Moves the pivot by shifting the offsets of untargeted edges only; targeted edges keep
		/// their offsets. Moving from (10,0,0) to (25,0,0) adds 15 to the left and right offsets
		/// when neither has a target. HasLocalPosition must be true first, because reading Value of
		/// a null Vector3? throws InvalidOperationException.
		/// </summary>
		public override void SetLocalPosition(Vector3 pivotPosition) {
			Vector3 delta = pivotPosition - localPosition.Value;
			localPosition = pivotPosition;
			
			if (LeftAnchor.target == null)
				MoveOffset(AnchorType.Left, delta.x);
			if (RightAnchor.target == null)
				MoveOffset(AnchorType.Right, delta.x);
			if (BottomAnchor.target == null)
				MoveOffset(AnchorType.Bottom, delta.y);
			if (TopAnchor.target == null)
				MoveOffset(AnchorType.Top, delta.y);
			if (BackAnchor.target == null)
				MoveOffset(AnchorType.Back, delta.z);
			if (FrontAnchor.target == null)			
				MoveOffset(AnchorType.Front, delta.z);
		}
		
		/// <summary>
		/// Draws the box in the widget's local space, whose origin is the pivot, so the centre sits
		/// at (0.5 - pivot)*size: width 100 with pivot.x 0 centres it at x 50.
		/// </summary>
		private void OnDrawGizmos()
		{
			Gizmos.color = new Color(1.0f, 1.0f, 1.0f, 0.4f);
			Gizmos.matrix = transform.localToWorldMatrix;
			Gizmos.DrawWireCube(new Vector3(volume.Width * (0.5f - Pivot.x), volume.Height * (0.5f - Pivot.y), volume.Depth * (0.5f - Pivot.z)), 
			                    new Vector3(volume.Width, volume.Height, volume.Depth));
		}
		
		/// <summary>
		/// Width-to-height ratio enforced by the constraints, applied as width/fixedAspect and
		/// height*fixedAspect.
		/// </summary>
		public float fixedAspect = 1;
		/// <summary>
		/// Selects the ApplyConstraint mode; the default None keeps the edges purely anchor-driven.
		/// </summary>
		public AnchorConstraint anchorConstraint;
		public bool useCustomAnchorTargets;

		/// <summary>
		/// Left and bottom default to relative 0 and right and top to relative 1, all with offset
		/// 0, so an untargeted widget fills its parent's width and height.
		/// </summary>
		public Anchor leftAnchor;
		public Anchor bottomAnchor;
		public Anchor rightAnchor = new Anchor { relative = 1 };
		public Anchor topAnchor = new Anchor { relative = 1 };
		/// <summary>
		/// By default the back edge sits at the parent's ZMin + Depth and the front edge 20 below
		/// that.
		/// </summary>
		public Anchor backAnchor = new Anchor { offset = 0, relative = 1 };
		public Anchor frontAnchor = new Anchor { offset = -20, relative = 1 };

		/// <summary>
		/// Alternatives read in Persian mode; their GetValue and Source decide whether the plain
		/// anchors above still apply.
		/// </summary>
		public AnchorOption persianLeftAnchor = new AnchorOption();
		public AnchorOption persianRightAnchor = new AnchorOption();
		public AnchorOption persianTopAnchor = new AnchorOption();
		public AnchorOption persianBottomAnchor = new AnchorOption();
		public AnchorOption persianBackAnchor = new AnchorOption();
		public AnchorOption persianFrontAnchor = new AnchorOption();

		/// <summary>
		/// Limits for the clamp in UpdateVolume, with Persian counterparts below chosen the same
		/// way.
		/// </summary>
		public FloatOption minWidth = new FloatOption();
		public FloatOption maxWidth = new FloatOption();
		public FloatOption minHeight = new FloatOption();
		public FloatOption maxHeight = new FloatOption();
		
		public FloatOption persianMinWidth = new FloatOption();
		public FloatOption persianMaxWidth = new FloatOption();
		public FloatOption persianMinHeight = new FloatOption();
		public FloatOption persianMaxHeight = new FloatOption();

		/// <summary>
		/// Parent Transform seen on the last UpdateVolume, kept to detect reparenting.
		/// </summary>
		private Transform parent;
		private Volume parentVolume;
		/// <summary>
		/// Scratch box written in parent space by the Recalculate and constraint methods, then
		/// copied into volume.
		/// </summary>
		private Volume newVolume;
		/// <summary>
		/// Last pivot position written to the transform; null until UpdateVolume first sets it.
		/// </summary>
		private Vector3? localPosition;
		
		private Color last_color = Color.white;
		/// <summary>
		/// Anchor snapshots for change detection, seeded with an offset of -100000 so they differ
		/// from every default anchor defined above.
		/// </summary>
		private Anchor last_leftAnchor = new Anchor { offset = -100000f };
		private Anchor last_rightAnchor = new Anchor { offset = -100000f };
		private Anchor last_bottomAnchor = new Anchor { offset = -100000f };
		private Anchor last_topAnchor = new Anchor { offset = -100000f };
		private Anchor last_backAnchor = new Anchor { offset = -100000f };
		private Anchor last_frontAnchor = new Anchor { offset = -100000f };

		/// <summary>
		/// Size-limit snapshots, refreshed in place by CopyFrom whenever FloatOptionEquals reports
		/// a difference.
		/// </summary>
		private FloatOption last_minWidth = new FloatOption {
			source = OptionSource.Inherited, value = 
			float.MinValue
		};
		
		private FloatOption last_maxWidth = new FloatOption {
			source = OptionSource.Inherited,
			value = float.MinValue
		};
		
		private FloatOption last_minHeight = new FloatOption {
			source = OptionSource.Inherited,
			value = float.MinValue
		};
		
		private FloatOption last_maxHeight = new FloatOption {
			source = OptionSource.Inherited,
			value = float.MinValue
		};

		/// <summary>
		/// None leaves the anchors alone. AdjustHeight and AdjustWidth derive one side from the
		/// other. Fill grows the short side to cover the anchored region, and Fit shrinks the long
		/// side to fit inside it.
		/// </summary>
		public enum AnchorConstraint
		{
			None = 0,
			AdjustHeight = 1,
			AdjustWidth = 2,
			Fill = 3,
			Fit = 4
		}

		#endregion
	}
}
