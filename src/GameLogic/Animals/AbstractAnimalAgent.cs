using elbeRo.Extensions;
using PetHotel.Events.Animals;
using PetHotel.GameLogic.Agent;
using PetHotel.UI;
using UnityEngine;


namespace PetHotel.GameLogic.Animals
{
	/// <summary>
	/// The component on an animal's model. AnimalManager spawns the model into an enclosure and
	/// gives the agent its controller; the controller's record is the animal shown.
	/// </summary>
	public abstract class AbstractAnimalAgent : CachedMonoBehaviour
	{

		#region Variables
		/// <summary>The controller.</summary>
		private IAgentController controller;
		#endregion


		#region Properties
		/// <summary>
		/// Gets or sets the controller; null while the model is pooled. Subclasses apply the look of
		/// the animal when it is set.
		/// </summary>
		/// <value>The controller.</value>
		public virtual IAgentController Controller
		{
			get { return this.controller; }
			set { this.controller = value; }
		}

		/// <summary>Gets the animal record of the controller, or null.</summary>
		/// <value>The record.</value>
		public AnimalRecord Record
		{
			get { return this.controller != null ? this.controller.Record as AnimalRecord : null; }
		}
		#endregion


		#region Methods
		/// <summary>Listens for satisfaction changes while the model is in the scene.</summary>
		protected override void OnEnable()
		{
			base.OnEnable();

			EventSystem.Instance.AddListener<SatisfactionChangedEvent>(this.HandleSatisfactionChangedEvent);
		}

		/// <summary>Stops listening when the model goes back to the pool.</summary>
		private void OnDisable()
		{
			EventSystem.Instance.RemoveListener<SatisfactionChangedEvent>(this.HandleSatisfactionChangedEvent);
		}

		/// <summary>
		/// Pops the new satisfaction's icon and the change up on the canvas where this animal is seen.
		/// </summary>
		/// <param name="ev">The event.</param>
		private void HandleSatisfactionChangedEvent(SatisfactionChangedEvent ev)
		{
			if (ev.Animal == null || ev.Animal != this.Record || !UICanvas.Instance || !UnityEngine.Camera.main)
			{
				return;
			}

			Vector3 screenPosition = UnityEngine.Camera.main.WorldToScreenPoint(this.cachedTransform.position);
			UICanvas.ShowSatisfactionMessage(GameSettings.GetSatisfactionIcon(ev.Satisfaction), ev.Change > 0 ? "+" + ev.Change : ev.Change.ToString(),
				UICanvas.Instance.cachedRectTransform.ScreenPointToWorldPoint(screenPosition));
		}
		#endregion

	}

}
