/*
 * Internal initializer that takes the game model's dependencies through separate setters, from
 * data path to native hook, and reports war or strife mode.
 */
namespace Solleren.TSS.Models
{
    interface IGameModelInitializer
    {
        void SetDataPath(string dataPath);
        void SetUpdater(IUpdater updater);
        void SetScene(ISceneChanger scene);
        void SetFader(IFader fader);
        void SetCommonObject(ICommonObject common);
        void SetDialogManager(IDialogManager manager);
        void SetTaskScheduler(ITaskScheduler scheduler);
        void SetNativeHook(INativeHook hook);
        bool IsWar();
        bool IsStrife();
    }
}
