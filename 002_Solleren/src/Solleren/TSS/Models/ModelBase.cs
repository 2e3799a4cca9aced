/*
 * Ties a model's lifetime to a GameModel. The constructor subscribes to the game's UpdaterChanged
 * event and queues the matching unsubscription in a Disposer, so Dispose detaches the model.
 * Whenever a non-null updater arrives, a subclass can return disposables from
 * RegisterIntervalUpdate. These are held in the same Disposer and released together on Dispose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.Infrastructure;

namespace Solleren.TSS.Models
{
    public class ModelBase : System.IDisposable
    {
        private Disposer _disposer = new Disposer();

        public ModelBase(GameModel game)
        {
            Game = game;
            game.UpdaterChanged += SetUpdater;

            Disposer.Add(() =>
            {
                Game.UpdaterChanged -= SetUpdater;
            });
        }

        public GameModel Game { get; private set; }
        protected Disposer Disposer { get { return _disposer; } }

        void SetUpdater(IUpdater updater)
        {
            if(updater == null)
            {
                return;
            }
            var disposables = RegisterIntervalUpdate(updater);
            if(disposables == null)
            {
                return;
            }
            // Disposables from earlier updaters stay registered too; none are released before
            // Dispose.
            foreach(var i in disposables)
            {
                Disposer.Add(i);
            }
        }

        protected virtual IEnumerable<System.IDisposable> RegisterIntervalUpdate(IUpdater updater)
        {
            return null;
        }

        public void Dispose()
        {
            Disposer.Dispose();
        }
    }
}
