/*
 * Builds the iterator tasks that play a battle replay, each wrapping one card or panel animation.
 * CreateTask turns an animation that takes a completion callback into a task that checks each
 * frame until that callback runs or the task is canceled. Series and parallel helpers combine
 * tasks and give the combined task a token whose cancellation cancels every child that has a
 * token. Effect tasks group report entries per card, damage before status effects. Opposing cards
 * are handled one after another, and then the acting side's cards play together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using RPC = Solleren.TSS.RPC;
using UnityEngine;
using Solleren.Extensions;

public class BattlePlaybackTaskFactory
{
    public Task CreateSeriesTask(List<Task> tasks)
    {
        var seriesTask = Task.Empty();
        // Each task is chained after the previous one, so tasks a, b, c run as Empty, then a, then
        // b, then c. The lambda takes t per item, so each link waits on its own task.
        tasks.ForEach(t => seriesTask = seriesTask.ContinueWithTask(() => t));

        // Canceling the combined task forwards the cancel to each child that has a token; children
        // without one are not canceled.
        seriesTask.Cancellation = new CancellationTokenSource();
        seriesTask.Cancellation.Canceled += () =>
        {
            foreach (var task in tasks)
            {
                if (task.Cancellation != null)
                {
                    task.Cancel();
                }
            }
        };

        return seriesTask;
    }

    public Task CreateParallelTask(List<Task> tasks)
    {
        var parallelTask = Task.WhenAllTask(tasks.ToArray());

        parallelTask.Cancellation = new CancellationTokenSource();
        parallelTask.Cancellation.Canceled += () =>
        {
            foreach (var task in tasks)
            {
                if (task.Cancellation != null)
                {
                    task.Cancel();
                }
            }
        };

        return parallelTask;
    }

    public Task CreatePassiveActionTask(BattlePlaybackCard card, List<BattleActionInfo> infos)
    {
        // With no entries the result is an empty task, so the passive particles play only when at
        // least one action exists.
        if (infos == null || infos.Count == 0)
        {
            return Task.Empty();
        }

        var tasks = new List<Task>();

        // Each action gets its list index, which places its text effect. All action effects and
        // the passive particles start together.
        infos.ForEach((info, i) =>
        {
            var task = CreateCardActionTask(card, info.ActionName, i);
            tasks.Add(task);
        });

        var actionParticlesTask = CreateTask((done) =>
        {
            card.PlayPassiveStatusEffectParticles();
            done();
        });
        tasks.Add(actionParticlesTask);
        

        return CreateParallelTask(tasks);
    }

    public Task CreateCardEffectTask(BattlePlaybackCard actionCard, List<BattlePlaybackCard> cards, List<BattleEffectInfo> effectInfos)
    {
        if (effectInfos == null || effectInfos.Count == 0)
        {
            return Task.Empty();
        }
        
        var taskList = new List<Task>();

        //相手の陣営
        var targercards = cards.FindAll((x)=>{ return (x.Stand != actionCard.Stand); });
        foreach (var card in targercards)
        {
            // Entries are matched to a card by id, and cards with none are skipped.
            var infos = effectInfos.FindAll((x) => { return (card.Id == x.AcceptCardId); });
            if( infos.Count == 0 ) continue;
            
            var task = CreateEffectTask(card, infos);
            taskList.Add(task);
        }
        
        //自分の陣営
        var actionStandCards = cards.FindAll((x) => { return (x.Stand == actionCard.Stand); });
        var actionStandTaskList = new List<Task>();
        foreach (var card in actionStandCards)
        {
            var infos = effectInfos.FindAll((x) => { return (card.Id == x.AcceptCardId); });
            if( infos.Count == 0 ) continue;
            
            var task = CreateEffectTask(card, infos);
            actionStandTaskList.Add(task);
        }
        taskList.Add(CreateParallelTask(actionStandTaskList));
        
        return CreateSeriesTask(taskList);       
    }

    public Task CreateCardActionTask(BattlePlaybackCard card, string actionName)
    {
        return CreateCardActionTask(card, actionName, 0);
    }

    public Task CreateCardActionTask(BattlePlaybackCard card, string actionName, int index)
    {
        return CreateTask((done) =>
        {
            card.InvokeAction(actionName, index, done);
        });
    }

    public Task CreateTurnStartPhaseTask(BattlePlaybackPhaseEffect phaseEffect, int turn)
    {
        return CreateTask((done) =>
        {
            var text = string.Format(TermDefinition.Instance.BattlePlaybackTurnStart, turn);
            phaseEffect.StartAnimation(text, done);
        });
    }

    public Task CreateBattleStartPhaseTask(BattlePlaybackPhaseEffect phaseEffect)
    {
        return CreateTask((done) =>
        {
            phaseEffect.StartAnimation(TermDefinition.Instance.BattlePlaybackStart, done);
        });
    }

    public Task CreatePassiveSkillPhaseTask(BattlePlaybackPhaseEffect phaseEffect)
    {
        return CreateTask((done) =>
        {
            phaseEffect.StartAnimation(TermDefinition.Instance.BattlePlaybackPassiveSkillPhase, done);
        });
    }

    public Task CreateAbilityPhaseTask(BattlePlaybackPhaseEffect phaseEffect)
    {
        return CreateTask((done) =>
        {
            var text = TermDefinition.Instance.BattlePlaybackAbilityPhase;
            phaseEffect.StartAnimation(text, done);
        });
    }

    public Task CreateBattleResultTask(BattlePlaybackResultPanel resultPanel, bool result)
    {
        return CreateTask((done) =>
        {
            resultPanel.Show(result, done);
        });
    }

    public Task CreateWaitingTask(float time)
    {
        var cts = new CancellationTokenSource();
        // Waits the given number of seconds. Cancellation is checked only when the task starts, so
        // a wait already running is not cut short.
        return new Task(() => Await(time, cts)) { Cancellation = cts };
    }

    Task CreateEffectTask(BattlePlaybackCard card, List<RPC.BattleEffectInfo> infos)
    {
        var damageTasks = new List<Task>();
        var statusEffectTasks = new List<Task>();

        infos.ForEach((info, i) =>
        {
            // Attack entries become damage tasks; every other effect type becomes a status effect
            // task placed by its index in this card's list.
            var effectType = (BattleReportModel.EffectType)info.EffectType;
            switch (effectType)
            {
                case BattleReportModel.EffectType.Attack:
                    damageTasks.Add(CreateDamageEffectTask(card, info));
                    break;

                default:
                    statusEffectTasks.Add(CreateStatusEffectTask(card, info, i));
                    break;
            }
        });

        var damegeParallelTask = CreateParallelTask(damageTasks);
        var statusEffectParallelTask = CreateParallelTask(statusEffectTasks);

        // All damage on a card plays before any status effect on the same card.
        return CreateSeriesTask(new List<Task> { damegeParallelTask, statusEffectParallelTask });
    }

    Task CreateStatusEffectTask(BattlePlaybackCard card, BattleEffectInfo info, int index)
    {
        return CreateTask((done) =>
        {
            card.ReceiveStatusEffect(info.Effect, info.EffectType, index, done);
        });
    }

    Task CreateDamageEffectTask(BattlePlaybackCard card, BattleEffectInfo info)
    {
        return CreateTask((done) =>
        {
            int damage = 0;
            // On a miss the damage stays 0. Otherwise the number is taken by stripping every
            // non-digit from the effect text, so "-1,250" becomes 1250.
            if( info.HitStatus != (int)BattleReportModel.HitStatus.Miss)
            {
                var reg = new Regex(@"[^0-9]");
                damage = int.Parse(reg.Replace(info.Effect, string.Empty));
            }
            
            card.ReceiveDamage(
                damage, 
                (BattleReportModel.HitStatus)(int)info.HitStatus,
                () =>
                {
                    // A killed card plays its death animation before the task completes; a null
                    // kill flag counts as not killed.
                    if (info.IsKill != null && info.IsKill.Value)
                    {
                        card.Die(done);
                    }
                    else
                    {
                        done();
                    }
                }
            );
        });
    }

    Task CreateTask(Action<Action> callback)
    {
        var cts = new CancellationTokenSource();
        return new Task(() => AwaitToComplete(callback, cts)) { Cancellation = cts };
    }

    IEnumerator AwaitToComplete(Action<Action> callback, CancellationTokenSource cts)
    {
        // A task canceled before it starts never starts its animation.
        if (cts.IsCancellationRequested)
        {
            yield break;
        }

        bool isCompleted = false;
        // The callback receives an action that sets the flag. The loop checks the flag at the end
        // of each frame, so completion is seen no later than one frame after it happens.
        callback(() => isCompleted = true);
        while (!isCompleted && !cts.IsCancellationRequested)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator Await(float time, CancellationTokenSource cts)
    {
        if (cts.IsCancellationRequested)
        {
            yield break;
        }
        yield return new WaitForSeconds(time);
    }
}
