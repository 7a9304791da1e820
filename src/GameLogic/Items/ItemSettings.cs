using System;
using System.Collections;
using System.Collections.Generic;
using elbeRo.Database;
using UnityEngine;
using elbeRo;
using PetHotel.GameLogic.Minigames;
using elbeRo.Attributes;


namespace PetHotel.GameLogic.Items
{

	/// <summary>
	/// Item settings.
	/// </summary>
	public sealed class ItemSettings : IdAsset
	{
		#region Variables
		/// <summary>
		/// The type.
		/// </summary>
		[HideInInspector]
		[SerializeField]
		private ItemType type;

		/// <summary>
		/// The reference.
		/// </summary>
		[HideInInspector]
		[SerializeField]
		private ItemSettings reference;

		/// <summary>
		/// The name of the item; this is used as a loca id.
		/// </summary>
		[Tooltip("This will be used as loca id.")]
		[VerifyLocalizationAvailable]
		[LocalizedString]
		[SerializeField]
		[HideInInspector]
		private string itemName;

		/// <summary>
		/// The item description.
		/// </summary>
		[LocalizedString]
		[VerifyLocalizationAvailable]
		[HideInInspector]
		[SerializeField]
		private string itemDescription;

		/// <summary>
		/// The image of the item.
		/// </summary>
		[Preview(typeof(Sprite))]
		[SerializeField]
		[HideInInspector]
		private Sprite image;

		/// <summary>
		/// The small icon of this item.
		/// </summary>
		[HideInInspector]
		[Preview(typeof(Sprite))]
		[SerializeField]
		private Sprite smallIcon;

		/// <summary>
		/// The item's type icon.
		/// </summary>
		[Preview(typeof(Sprite))]
		[SerializeField]
		[HideInInspector]
		private Sprite typeIcon;

		/// <summary>
		/// Attributes.
		/// </summary>
		[SerializeField]
		[HideInInspector]
		private ItemAttributes attributes;





		/// <summary>
		/// The components.
		/// </summary>
		[SerializeField]
		[HideInInspector]
		[VerifyNotNull]
		[VerifyContiguous]
		private List<AbstractItemComponent> components;





		/// <summary>
		/// The reward sound.
		/// </summary>
		[Header("Sound")]
		[SerializeField]
		[HideInInspector]
		[VerifyNotNull]
		private AudioObject rewardSound;

		/// <summary>
		/// The pick sound.
		/// </summary>
		[SerializeField]
		[HideInInspector]
		[VerifyNotNull]
		private AudioObject pickSound;
		#endregion


		#region Properties
		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			// Every getter of this form uses the referenced item's data when the type is Reference
			// and the target is assigned. Reference chains resolve recursively, so a cycle would
			// recurse without end.
			get { return type == ItemType.Reference && reference != null ? reference.Name : itemName; }
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <value>The description.</value>
		public string Description
		{
			get { return type == ItemType.Reference && reference != null ? reference.Description : itemDescription; }
		}

		/// <summary>
		/// Gets the image.
		/// </summary>
		/// <value>The image.</value>
		public Sprite Image
		{
			get { return type == ItemType.Reference && reference != null ? reference.Image : image; }
		}

		/// <summary>
		/// Gets the price.
		/// </summary>
		/// <value>The price.</value>
		public int Price
		{
			// Price follows the reference, but Count below always uses this asset's own
			// attributes.
			get { return type == ItemType.Reference && reference != null ? reference.Price : attributes.price; }
		}

		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <value>The count.</value>
		public int Count
		{
			get { return attributes.count; }
		}

		/// <summary>
		/// Gets the small icon.
		/// </summary>
		/// <value>The small icon.</value>
		public Sprite SmallIcon
		{
			get { return type == ItemType.Reference && reference != null ? reference.SmallIcon : smallIcon; }
		}

		/// <summary>
		/// Gets the type icon.
		/// </summary>
		/// <value>The type icon.</value>
		public Sprite TypeIcon
		{
			get { return type == ItemType.Reference && reference != null ? reference.TypeIcon : typeIcon; }
		}



		/// <summary>
		/// Gets the reward sound.
		/// </summary>
		/// <value>The reward sound.</value>
		public AudioObject RewardSound
		{
			get { return type == ItemType.Reference && reference != null ? reference.RewardSound : rewardSound; }
		}

		/// <summary>
		/// Gets the pick sound.
		/// </summary>
		/// <value>The pick sound.</value>
		public AudioObject PickSound
		{
			get { return type == ItemType.Reference && reference != null ? reference.PickSound : pickSound; }
		}
		#endregion






		#region Properties
		/// <summary>
		/// Gets the type.
		/// </summary>
		/// <value>The type.</value>
		public ItemType Type {
			get { return this.type; }
		}

		/// <summary>
		/// Gets the reference.
		/// </summary>
		/// <value>The reference.</value>
		public ItemSettings Reference {
			get { return this.reference; }
		}


		#endregion







		#region Methods
		/// <inheritdoc/>
		private void OnEnable()
		{
			// Older assets may deserialize a null list; creating one here keeps the loops from
			// throwing on a non-reference item.
			if(components == null) {
				components = new List<AbstractItemComponent>();
			}
		}

		/// <inheritdoc/>
		public AbstractItemComponent GetComponent(Type type)
		{
			List<AbstractItemComponent> comps = this.GetComponents();

			for(int i = 0, imax = comps.Count; i < imax; i++)
			{
				AbstractItemComponent comp = comps[i];
				if(comp && type.IsAssignableFrom(comp.GetType()))
				{
					return comp;
				}
			}

			return null;
		}

		/// <inheritdoc/>
		public T GetComponent<T>() where T : AbstractItemComponent
		{
			List<AbstractItemComponent> comps = this.GetComponents();

			for(int i = 0, imax = comps.Count; i < imax; i++)
			{
				AbstractItemComponent comp = comps[i];
				if(comp && typeof(T).IsAssignableFrom(comp.GetType()))
				{
					return comp as T;
				}
			}

			return null;
		}

		/// <inheritdoc/>
		public void GetComponents(IList<AbstractItemComponent> results, Type type)
		{
			List<AbstractItemComponent> comps = this.GetComponents();

			for(int i = 0, imax = comps.Count; i < imax; i++)
			{
				AbstractItemComponent comp = comps[i];
				if(comp && type.IsAssignableFrom(comp.GetType()))
				{
					results.Add(comp);
				}
			}
		}

		/// <inheritdoc/>
		public List<AbstractItemComponent> GetComponents()
		{
			// A Reference item shares its target's component list itself, not a copy, so changes
			// to the returned list alter the target.
			return type == ItemType.Reference && Reference ? reference.components : components;
		}

		/// <inheritdoc/>
		public void GetComponents<T>(IList<T> results) where T : AbstractItemComponent
		{
			List<AbstractItemComponent> comps = this.GetComponents();

			for(int i = 0, imax = comps.Count; i < imax; i++)
			{
				AbstractItemComponent comp = comps[i];
				if(comp && typeof(T).IsAssignableFrom(comp.GetType()))
				{
					results.Add(comp as T);
				}
			}
		}
		#endregion
	}

}
