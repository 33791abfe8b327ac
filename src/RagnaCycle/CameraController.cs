using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The colony's camera, looking straight down at the map point under its position: a drag pans it, a tap
	/// on a building selects the building. A screen point maps to the map point pixelsPerUnit pixels a cell
	/// (times the zoom) away from the screen's centre.
	/// </summary>
	public class CameraController : MonoBehaviour
	{
		private const float TAP_DISTANCE = 100;

		[SerializeField] private float pixelsPerUnit = 50;
		[SerializeField] private CameraShake cameraShake;

		// The battle's camera has no map.
		[Inject(Optional = true)] private MapView mapView;
		[Inject(Optional = true)] private MapSignal.BuildingSlotSelectedSignal buildingSlotSelectedSignal;

		private Vector3 startPosition;
		private Vector3 pressPosition;
		private Vector3 lastPointer;
		private float zoom = 1;
		private bool isLocked;

		public event Action MovementFinished;

		public bool LockUIClick { get; set; }
		public bool ZoomLocked { get; set; }
		public bool TapLocked { get; set; }

		private void Awake()
		{
			startPosition = transform.position;
		}

		private void Update()
		{
			var pointer = Input.mousePosition;
			if (Input.GetMouseButtonDown(0))
			{
				pressPosition = lastPointer = pointer;
			}
			else if (Input.GetMouseButton(0) && !isLocked && !LockUIClick)
			{
				var delta = (pointer - lastPointer) / (pixelsPerUnit * zoom);
				transform.position -= new Vector3(delta.x, 0, delta.y);
			}
			lastPointer = pointer;

			if (Input.GetMouseButtonUp(0) && mapView != null && !TapLocked && !IsUIButton() && Vector3.Distance(pressPosition, pointer) < TAP_DISTANCE)
			{
				buildingSlotSelectedSignal.Fire(SlotUnderPointer(LayerMask.NameToLayer("ClickableObject")), false);
			}
		}

		public bool IsUIButton()
		{
			return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
		}

		/// <summary>The map point under the pointer, on the ground (y 0).</summary>
		public Vector3 GetWorldPoint()
		{
			var pointer = Input.mousePosition;
			var scale = pixelsPerUnit * zoom;
			return new Vector3(transform.position.x + (pointer.x - Screen.width / 2f) / scale, 0,
				transform.position.z + (pointer.y - Screen.height / 2f) / scale);
		}

		/// <summary>
		/// Where the pointer hits an object of the layer: the ground for "Map", else the top (y 1) of the building
		/// whose clickable part is on that layer; zero when nothing is hit.
		/// </summary>
		public Vector3 GetWorldPoint(string layer)
		{
			if (layer == "Map")
			{
				return GetWorldPoint();
			}
			var slot = SlotUnderPointer(LayerMask.NameToLayer(layer));
			return slot == null ? Vector3.zero : GetWorldPoint() + Vector3.up;
		}

		private BuildingSlot SlotUnderPointer(int clickableLayer)
		{
			var point = GetWorldPoint();
			foreach (var slot in mapView.GetSlots())
			{
				if (slot.Building != null && slot.Building.transform.Find("Clickable").gameObject.layer == clickableLayer && slot.Covers(point))
				{
					return slot;
				}
			}
			return null;
		}

		/// <summary>Moves over the map point in duration seconds after the delay; MovementFinished tells the end when asked.</summary>
		public void FlyTo(Vector3 position, float duration, float delay, Ease ease, bool notifyEnd)
		{
			transform.DOMove(new Vector3(position.x, transform.position.y, position.z), duration).SetDelay(delay).SetEase(ease)
				.OnComplete(() =>
				{
					if (notifyEnd && MovementFinished != null)
					{
						MovementFinished();
					}
				});
		}

		public void SetTargetPosition(Vector3 position)
		{
			FlyTo(position, 0.3f, 0, Ease.Unset, false);
		}

		/// <summary>Over the map point (x, z) at once.</summary>
		public void SetPosition(Vector2 position)
		{
			transform.position = new Vector3(position.x, transform.position.y, position.y);
		}

		public void ZoomTo(float value)
		{
			if (!ZoomLocked)
			{
				zoom = value;
			}
		}

		public void Shake(float duration, float strength)
		{
			cameraShake.StartShake(duration, strength);
		}

		public void ResetPosition()
		{
			transform.position = startPosition;
			zoom = 1;
		}

		/// <summary>Locks the pan, while a building is dragged.</summary>
		public void DoLock(bool doLock)
		{
			isLocked = doLock;
		}
	}
}
