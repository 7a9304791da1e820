using System;
using System.Collections.Generic;
using elbeRo.UI.UGUI;
using PetHotel.GameLogic.Items;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Dialogs
{
	/// <summary>
	/// Prize wheel of the daily spin: one coloured slice per item with the item's icon on it. The
	/// spin button turns the wheel several times with easing until a random slice stops under the
	/// pointer at the top, then <see cref="OnFinishedSpin"/> reports that slice.
	/// </summary>
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: Spinning Wheel")]
	public sealed class UISpinningWheel : CachedMonoBehaviour
	{
		#region Serialized Fields & Properties
		/// <summary>The disc that turns; slices and icons are placed under it.</summary>
		[SerializeField, VerifyNotNull]
		private Transform rotor;

		/// <summary>Template of a slice: a radial filled image that starts at the top and fills clockwise.</summary>
		[SerializeField, VerifyNotNull]
		private Image slicePrefab;

		/// <summary>Template of the item icon placed on a slice.</summary>
		[SerializeField, VerifyNotNull]
		private Image iconPrefab;

		[SerializeField, VerifyNotNull]
		private GameObject spinButton;

		/// <summary>Seconds a spin takes.</summary>
		[SerializeField]
		private float spinTime = 4f;

		/// <summary>Full turns before the wheel stops.</summary>
		[SerializeField]
		private int turns = 5;
		#endregion

		#region Fields
		private readonly List<ItemSettings> items = new List<ItemSettings>();

		/// <summary>Slices and icons from the pool, in the order they were added.</summary>
		private readonly List<GameObject> instances = new List<GameObject>();

		/// <summary>Icon i sits on slice i.</summary>
		private readonly List<Transform> icons = new List<Transform>();

		/// <summary>Rotation of the rotor in degrees; negative turns clockwise.</summary>
		private float angle;

		private float startAngle;
		private float targetAngle;
		private float elapsed;
		private int winner;
		#endregion

		#region Events
		/// <summary>Raised when a spin has stopped, with the world position of the winning icon and its item.</summary>
		public event Action<Vector3, ItemSettings> OnFinishedSpin;
		#endregion

		#region Properties
		/// <summary>True from the spin button click until <see cref="OnFinishedSpin"/> is raised.</summary>
		public bool IsSpinning { get; private set; }
		#endregion

		#region Methods
		/// <summary>Overrides <see cref="CachedMonoBehaviour.Awake"/></summary>
		protected override void Awake()
		{
			base.Awake();

			// The templates are scene children and stay hidden; pooled copies are switched on.
			this.slicePrefab.gameObject.SetActive(false);
			this.iconPrefab.gameObject.SetActive(false);

			UGUIEventListener.Get(this.spinButton).onPointerClick += this.HandleSpinButtonClickEvent;
		}

		/// <summary>
		/// Rebuilds the wheel for the items and turns it back to the start; a spin still running is
		/// dropped without an event.
		/// </summary>
		/// <param name="items">One slice per item, clockwise from the top.</param>
		/// <param name="radius">Distance of the icons from the centre.</param>
		/// <param name="colors">Slice colours, repeated when there are more slices.</param>
		public void Initialize(List<ItemSettings> items, float radius, Color32[] colors)
		{
			this.IsSpinning = false;

			for (var i = 0; i < this.instances.Count; i++)
			{
				GameObjectPool.ReturnToPool(this.instances[i]);
			}

			this.instances.Clear();
			this.icons.Clear();
			this.items.Clear();
			this.items.AddRange(items);

			this.angle = 0f;
			this.rotor.localRotation = Quaternion.identity;

			var step = 360f / this.items.Count;
			for (var i = 0; i < this.items.Count; i++)
			{
				var slice = GameObjectPool.Instantiate(this.slicePrefab.gameObject, this.rotor);
				slice.SetActive(true);
				slice.transform.localRotation = Quaternion.Euler(0f, 0f, -i * step);
				this.instances.Add(slice);

				var sliceImage = slice.GetComponent<Image>();
				sliceImage.fillAmount = 1f / this.items.Count;
				if (colors != null && colors.Length > 0)
				{
					sliceImage.color = colors[i % colors.Length];
				}

				// The icon sits on the middle of its slice, measured clockwise from the top.
				var middle = (i + 0.5f) * step;
				var icon = GameObjectPool.Instantiate(this.iconPrefab.gameObject, this.rotor);
				icon.SetActive(true);
				icon.transform.localPosition = new Vector3(Mathf.Sin(middle * Mathf.Deg2Rad), Mathf.Cos(middle * Mathf.Deg2Rad), 0f) * radius;
				icon.transform.localRotation = Quaternion.Euler(0f, 0f, -middle);
				icon.GetComponent<Image>().ApplySprite(this.items[i].Image);
				this.instances.Add(icon);
				this.icons.Add(icon.transform);
			}
		}

		/// <summary>Turns the rotor with an ease out and raises the event once it stands still.</summary>
		private void Update()
		{
			if (!this.IsSpinning)
			{
				return;
			}

			this.elapsed += Time.deltaTime;
			var t = this.spinTime > 0f ? Mathf.Clamp01(this.elapsed / this.spinTime) : 1f;
			var eased = 1f - (1f - t) * (1f - t) * (1f - t);

			this.angle = this.startAngle + (this.targetAngle - this.startAngle) * eased;
			this.rotor.localRotation = Quaternion.Euler(0f, 0f, this.angle);

			if (t >= 1f)
			{
				this.IsSpinning = false;

				if (this.OnFinishedSpin != null)
				{
					this.OnFinishedSpin(this.icons[this.winner].position, this.items[this.winner]);
				}
			}
		}

		private void HandleSpinButtonClickEvent(GameObject button)
		{
			if (this.IsSpinning || this.items.Count == 0)
			{
				return;
			}

			var step = 360f / this.items.Count;
			this.winner = UnityEngine.Random.Range(0, this.items.Count);

			// A slice at clockwise angle a stands at the top when the rotor angle equals a modulo
			// 360. The stop lands anywhere inside the winning slice, away from its edges.
			var stop = (this.winner + 0.5f + UnityEngine.Random.Range(-0.4f, 0.4f)) * step;

			this.startAngle = this.angle;
			this.targetAngle = this.angle - 360f * this.turns - Mathf.Repeat(this.angle - stop, 360f);
			this.elapsed = 0f;
			this.IsSpinning = true;
		}
		#endregion
	}
}
