using System;
using System.Collections;
using elbeRo.UI.UGUI;
using PetHotel.GameLogic.Animals;
using PetHotel.Input;
using UnityEngine;
using UnityEngine.EventSystems;


namespace PetHotel.GameLogic.Minigames.Statemachine
{
	/// <summary>
	/// A stage of the shower minigame. While the stage's tool (the drag item the menu lets drag) is
	/// dragged over the animal, the stage's effect starts or stops on the animal's collider nearest
	/// the pointer (held in ClosestCollider) and ShowerProgress grows by the frame time, until it
	/// reaches ShowerTargetTime; the stage's transition compares the two.
	/// </summary>
	public sealed class ShowerStage : AbstractMinigameAction
	{

		#region Variables
		/// <summary>The effect the tool works on.</summary>
		[SerializeField]
		private AnimalShowerEffects.Type effect;

		/// <summary>Whether the tool stops the effect (rinses the foam off, dries) instead of starting it.</summary>
		[SerializeField]
		private bool stopEffect;
		#endregion


		#region Methods
		/// <inheritdoc />
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			this.Runtime.Controller.SetFloat("ShowerProgress", 0f);
			Coroutine.Create(this.Wash(this.Runtime));
		}

		/// <summary>Runs each frame until the stage is done or the minigame stops.</summary>
		/// <param name="runtime">The minigame.</param>
		private IEnumerator Wash(MinigameRuntime runtime)
		{
			AnimalController animal = runtime.Target as AnimalController;
			AnimalShowerEffects effects = animal.Agent.GetComponent<AnimalShowerEffects>();
			float progress = 0f;
			while (runtime && progress < Convert.ToSingle(runtime.Controller.GetParameter("ShowerTargetTime").InstanceValue))
			{
				yield return null;
				Collider closest = runtime ? this.FindClosestCollider(animal, effects) : null;
				if (closest)
				{
					if (this.stopEffect)
					{
						effects.StopEffect(this.effect, false, closest);
					}
					else
					{
						effects.PlayEffect(this.effect, closest);
					}

					progress += Time.deltaTime;
					runtime.Controller.SetFloat("ShowerProgress", progress);
				}

				if (runtime)
				{
					runtime.Controller.SetObject("ClosestCollider", closest);
				}
			}
		}

		/// <summary>
		/// Gets the animal's collider nearest the pointer while a draggable tool is dragged over the
		/// animal, else null.
		/// </summary>
		/// <param name="animal">The animal.</param>
		/// <param name="effects">The animal's shower effects.</param>
		/// <returns>The collider, or null.</returns>
		private Collider FindClosestCollider(AnimalController animal, AnimalShowerEffects effects)
		{
			PointerEventData data = CustomInputModule.Current ? CustomInputModule.Current.GetLastPointerEventDataPublic(-1) : null;
			GameObject hit = data != null && data.dragging && data.pointerDrag ? data.pointerCurrentRaycast.gameObject : null;
			UGUIDragDropItem tool = data != null && data.pointerDrag ? data.pointerDrag.GetComponent<UGUIDragDropItem>() : null;
			if (!effects || !hit || !tool || !tool.IsDraggable || hit.GetComponentInParent<AbstractAnimalAgent>() != animal.Agent)
			{
				return null;
			}

			Collider closest = null;
			foreach (Collider collider in effects.Collider)
			{
				if (!closest || Vector3.Distance(collider.transform.position, hit.transform.position) < Vector3.Distance(closest.transform.position, hit.transform.position))
				{
					closest = collider;
				}
			}

			return closest;
		}
		#endregion

	}

}
