using Solleren.TSS.Models;

namespace Solleren.TSS.Infrastructure
{
    /// <summary>
    /// A behaviour that subscribes to the game's child models and unsubscribes when it is disposed
    /// or destroyed.
    /// </summary>
    public abstract class GameEventDrivenBehavior : EventDrivenBehavior
    {
        /// <summary>
        /// Subscribes to the child models of game; the unsubscription is registered for dispose.
        /// </summary>
        protected void SetGame(GameModel game)
        {
            var model = new GameModel.ChildModels(game);
            SubscribeModel(model);
            AddDisposable(model, UnsubscribeModel);
        }

        protected abstract void SubscribeModel(GameModel.ChildModels model);

        protected abstract void UnsubscribeModel(GameModel.ChildModels model);
    }
}
