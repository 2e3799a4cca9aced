/*
 * Wraps each call on APIInterface in a Task from the IteratorTasks library, one wrapper per
 * endpoint: user prefs, world, war and strife maps and their outlines, base capture, bookmarks,
 * delay queues and union operations. Most endpoints get two overloads. The short one forwards with
 * a null progress, and the full one does the work. The full overload creates a fresh
 * CancellationTokenSource and builds a cancellation check and an optional progress delegate from
 * it. It returns a task whose body passes these, the task's success callback and the shared
 * ThrowOnError member to the matching api method, with the same source attached as the task's
 * Cancellation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.RPC.Channel;

namespace Solleren.TSS.Models.Tasks {
  public static partial class ApiExtensions {
    // ユーザの端末に紐づけられた永続データ取得APIのタスク生成メソッドです。
    public static Task<GetUserPrefsResponse> GetUserPrefsAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress) {
      // A new source per call keeps every task's cancellation separate, so cancelling the task
      // from one call leaves other requests that are still running untouched.
      var cancellation = new CancellationTokenSource();

      // The lambda reads cancellation.Token each time it is invoked, not when it is built, so a
      // cancel requested after the request has started is still seen at the next check.
      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      // The cast on null is required because a conditional between null and a method group has no
      // type of its own; with it both branches are Action<float>, and a null progress yields a
      // null report delegate instead of a wrapper around a null object.
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // The body receives the success callback from the Task and passes it first, then
      // ThrowOnError, the cancellation check and the progress delegate; GetUserPrefs takes no
      // request values, and this endpoint has no overload without progress, so callers pass null
      // themselves when they want none.
      return new Task<GetUserPrefsResponse>(success => api.GetUserPrefs(success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }
    // ユーザの端末に紐づけられた永続データ登録APIのタスク生成メソッドです。
    public static Task<SetUserPrefsResponse> SetUserPrefsAsync(this APIInterface api, string data, bool? partialUpdate) {
      // The cast gives null the IProgress<float> type so the call binds to the overload below,
      // whose task is returned unchanged.
      return api.SetUserPrefsAsync(data, partialUpdate, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    /// <summary>
    /// partialUpdate is a nullable bool and is forwarded as is, so null, true and false reach
    /// SetUserPrefs as three distinct values; data is not checked here.
    /// </summary>
    public static Task<SetUserPrefsResponse> SetUserPrefsAsync(this APIInterface api, string data, bool? partialUpdate, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // Request values come before the four callbacks, the order every full overload in this class
      // uses.
      return new Task<SetUserPrefsResponse>(success => api.SetUserPrefs(data, partialUpdate, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }
    // ゲーム内のマップを取得するAPIのタスク生成メソッドです。
    public static Task<GetMapResponse> GetMapAsync(this APIInterface api, int mapX, int mapY, int? sideLength) {
      // sideLength is nullable, so callers may leave it null; this overload only adds the null
      // progress and delegates.
      return api.GetMapAsync(mapX, mapY, sideLength, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<GetMapResponse> GetMapAsync(this APIInterface api, int mapX, int mapY, int? sideLength, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // mapX and mapY are both int, so swapping them here would still compile and silently request
      // a different area; the order must match GetMap's parameters.
      return new Task<GetMapResponse>(success => api.GetMap(mapX, mapY, sideLength, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }
    // 戦場のマップを取得するAPIのタスク生成メソッドです。
    public static Task<GetWarMapResponse> GetWarMapAsync(this APIInterface api, int mapX, int mapY, int? sideLength) {
      return api.GetWarMapAsync(mapX, mapY, sideLength, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<GetWarMapResponse> GetWarMapAsync(this APIInterface api, int mapX, int mapY, int? sideLength, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // Built the same way as GetMapAsync and differing only in the api method and response type;
      // nothing is cached between calls, and each call builds its own source, check and report
      // delegate.
      return new Task<GetWarMapResponse>(success => api.GetWarMap(mapX, mapY, sideLength, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }
    // 戦乱の跡地のマップを取得するAPIのタスク生成メソッドです。
    public static Task<GetStrifeMapResponse> GetStrifeMapAsync(this APIInterface api, int mapX, int mapY, int? sideLength) {
      // With a null progress the report delegate in the overload below becomes null.
      return api.GetStrifeMapAsync(mapX, mapY, sideLength, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<GetStrifeMapResponse> GetStrifeMapAsync(this APIInterface api, int mapX, int mapY, int? sideLength, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // The lambda captures the parameters, and nothing here reassigns them, so GetStrifeMap sees
      // the values given to this method whenever the task body runs.
      return new Task<GetStrifeMapResponse>(success => api.GetStrifeMap(mapX, mapY, sideLength, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }

    /// <summary>
    /// Outline requests take the indices ix and iy and no sideLength; this overload only supplies a
    /// null progress.
    /// </summary>
    public static Task<GetMapOutlineResponse> GetMapOutlineAsync(this APIInterface api, int ix, int iy) {
      return api.GetMapOutlineAsync(ix, iy, (Solleren.IteratorTasks.IProgress<float>) null);
    }

    public static Task<GetMapOutlineResponse> GetMapOutlineAsync(this APIInterface api, int ix, int iy, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // The task's Cancellation and whenCanceled share one source, so cancelling through the task
      // and the check the API runs refer to the same token.
      return new Task<GetMapOutlineResponse>(success => api.GetMapOutline(ix, iy, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }

    public static Task<GetWarMapOutlineResponse> GetWarMapOutlineAsync(this APIInterface api, int ix, int iy) {
      return api.GetWarMapOutlineAsync(ix, iy, (Solleren.IteratorTasks.IProgress<float>) null);
    }

    public static Task<GetWarMapOutlineResponse> GetWarMapOutlineAsync(this APIInterface api, int ix, int iy, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // Same construction as the map outline wrapper, calling GetWarMapOutline instead.
      return new Task<GetWarMapOutlineResponse>(success => api.GetWarMapOutline(ix, iy, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }

    public static Task<GetStrifeMapOutlineResponse> GetStrifeMapOutlineAsync(this APIInterface api, int ix, int iy) {
      return api.GetStrifeMapOutlineAsync(ix, iy, (Solleren.IteratorTasks.IProgress<float>) null);
    }

    public static Task<GetStrifeMapOutlineResponse> GetStrifeMapOutlineAsync(this APIInterface api, int ix, int iy, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // Same construction again for the strife outline, with ix and iy passed in that order.
      return new Task<GetStrifeMapOutlineResponse>(success => api.GetStrifeMapOutline(ix, iy, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }

    // 拠点占領リスト取得APIのタスク生成メソッドです。
    public static Task<GetBaseCaptureListResponse> GetBaseCaptureListAsync(this APIInterface api, bool requireNotification) {
      // requireNotification is a plain bool that must be given on every call, unlike the nullable
      // values of the map calls.
      return api.GetBaseCaptureListAsync(requireNotification, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<GetBaseCaptureListResponse> GetBaseCaptureListAsync(this APIInterface api, bool requireNotification, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // The flag is the only request value and goes before the four callbacks.
      return new Task<GetBaseCaptureListResponse>(success => api.GetBaseCaptureList(requireNotification, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }
    // 拠点占領詳細取得APIのタスク生成メソッドです。
    public static Task<GetBaseCaptureDetailResponse> GetBaseCaptureDetailAsync(this APIInterface api, Position mapPos) {
      // mapPos is a Position forwarded untouched; this code neither reads nor validates it.
      return api.GetBaseCaptureDetailAsync(mapPos, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<GetBaseCaptureDetailResponse> GetBaseCaptureDetailAsync(this APIInterface api, Position mapPos, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // The detail request carries only the position, then the usual four callbacks.
      return new Task<GetBaseCaptureDetailResponse>(success => api.GetBaseCaptureDetail(mapPos, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }
    // 拠点占領指揮官登録APIのタスク生成メソッドです。
    public static Task<RegisterBaseCaptureResponse> RegisterBaseCaptureAsync(this APIInterface api, Position mapPos) {
      return api.RegisterBaseCaptureAsync(mapPos, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<RegisterBaseCaptureResponse> RegisterBaseCaptureAsync(this APIInterface api, Position mapPos, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // Registration uses the same position argument as the detail call and the same callback
      // order.
      return new Task<RegisterBaseCaptureResponse>(success => api.RegisterBaseCapture(mapPos, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }
    // 拠点占領登録解除APIのタスク生成メソッドです。
    public static Task<DeleteBaseCaptureResponse> DeleteBaseCaptureAsync(this APIInterface api, int baseCaptureId) {
      // Deletion is keyed by the int baseCaptureId, not by a position as registration is.
      return api.DeleteBaseCaptureAsync(baseCaptureId, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<DeleteBaseCaptureResponse> DeleteBaseCaptureAsync(this APIInterface api, int baseCaptureId, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // The id is captured by the lambda and reaches DeleteBaseCapture unchanged.
      return new Task<DeleteBaseCaptureResponse>(success => api.DeleteBaseCapture(baseCaptureId, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }
    // ブックマーク地点登録APIのタスク生成メソッドです。
    public static Task<SetBookmarkMapResponse> SetBookmarkMapAsync(this APIInterface api, int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId) {
      // bookmarkMapId is nullable here, unlike in the delete calls where it is a required int;
      // null is passed on to SetBookmarkMap unchanged.
      return api.SetBookmarkMapAsync(mapX, mapY, bookmarkMapName, bookmarkMapId, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<SetBookmarkMapResponse> SetBookmarkMapAsync(this APIInterface api, int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // mapX, mapY and bookmarkMapId are int-based values of similar type, so their order must
      // match SetBookmarkMap's parameters exactly.
      return new Task<SetBookmarkMapResponse>(success => api.SetBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }
    // ブックマーク地点取得APIのタスク生成メソッドです。
    public static Task<GetBookmarkMapResponse> GetBookmarkMapAsync(this APIInterface api, int? bookmarkMapId) {
      // A null bookmarkMapId is forwarded as null; this code adds no default.
      return api.GetBookmarkMapAsync(bookmarkMapId, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<GetBookmarkMapResponse> GetBookmarkMapAsync(this APIInterface api, int? bookmarkMapId, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      return new Task<GetBookmarkMapResponse>(success => api.GetBookmarkMap(bookmarkMapId, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }
    // ブックマーク地点破棄APIのタスク生成メソッドです。
    public static Task<DeleteBookmarkMapResponse> DeleteBookmarkMapAsync(this APIInterface api, int bookmarkMapId) {
      // Deletion needs a concrete id, so the parameter is a non-nullable int.
      return api.DeleteBookmarkMapAsync(bookmarkMapId, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<DeleteBookmarkMapResponse> DeleteBookmarkMapAsync(this APIInterface api, int bookmarkMapId, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      return new Task<DeleteBookmarkMapResponse>(success => api.DeleteBookmarkMap(bookmarkMapId, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }
    // 同盟ブックマーク地点登録APIのタスク生成メソッドです。
    public static Task<SetAllianceBookmarkMapResponse> SetAllianceBookmarkMapAsync(this APIInterface api, int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId) {
      // Takes the same parameters as SetBookmarkMapAsync and differs only in the api method it
      // reaches.
      return api.SetAllianceBookmarkMapAsync(mapX, mapY, bookmarkMapName, bookmarkMapId, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<SetAllianceBookmarkMapResponse> SetAllianceBookmarkMapAsync(this APIInterface api, int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      return new Task<SetAllianceBookmarkMapResponse>(success => api.SetAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }
    // 同盟ブックマーク地点破棄APIのタスク生成メソッドです。
    public static Task<DeleteAllianceBookmarkMapResponse> DeleteAllianceBookmarkMapAsync(this APIInterface api, int bookmarkMapId) {
      // Like DeleteBookmarkMapAsync, the id here is a required int.
      return api.DeleteAllianceBookmarkMapAsync(bookmarkMapId, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<DeleteAllianceBookmarkMapResponse> DeleteAllianceBookmarkMapAsync(this APIInterface api, int bookmarkMapId, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      return new Task<DeleteAllianceBookmarkMapResponse>(success => api.DeleteAllianceBookmarkMap(bookmarkMapId, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }
    // 予約キュー取得APIのタスク生成メソッドです。
    public static Task<GetDelayQueueResponse> GetDelayQueueAsync(this APIInterface api,
      IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId) {
      // The queue id sequences are IEnumerable<int?>, so entries themselves may be null; they are
      // handed on without being enumerated here.
      return api.GetDelayQueueAsync(cityQueueId, battleQueueId, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<GetDelayQueueResponse> GetDelayQueueAsync(this APIInterface api,
      IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // The lambda captures the sequences themselves, not a snapshot, so a lazy or later-modified
      // collection is read in whatever state it has when GetDelayQueue enumerates it.
      return new Task<GetDelayQueueResponse>(success => api.GetDelayQueue(cityQueueId, battleQueueId, success, ThrowOnError, whenCanceled, report)) {Cancellation = cancellation};
    }
    // 盤面ユニオンレベルアップAPIのタスク生成メソッドです。
    public static Task<UnionLevelUpResponse> UnionLevelUpAsync(this APIInterface api,
      int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun) {
      // chargeFlg and dryRun are both plain bools with no defaults, so every caller chooses both.
      return api.UnionLevelUpAsync(baseCardId, materialCardId, chargeFlg, dryRun, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<UnionLevelUpResponse> UnionLevelUpAsync(this APIInterface api,
      int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // chargeFlg and dryRun share the bool type, so their order must match UnionLevelUp's or the
      // two flags silently trade places; materialCardId is a sequence passed on without
      // enumeration.
      return new Task<UnionLevelUpResponse>(success => api.UnionLevelUp(
        baseCardId, materialCardId, chargeFlg, dryRun, success, ThrowOnError, whenCanceled, report
      )) {Cancellation = cancellation};
    }
    // 盤面ユニオン技追加APIのタスク生成メソッドです。
    public static Task<UnionAddSkillResponse> UnionAddSkillAsync(this APIInterface api,
      int skillId, int baseCardId, int materialCardId, bool chargeFlg) {
      // Takes a single int material card id, unlike UnionLevelUpAsync which takes a sequence.
      return api.UnionAddSkillAsync(skillId, baseCardId, materialCardId, chargeFlg, (Solleren.IteratorTasks.IProgress<float>) null);
    }
    public static Task<UnionAddSkillResponse> UnionAddSkillAsync(this APIInterface api,
      int skillId, int baseCardId, int materialCardId, bool chargeFlg, Solleren.IteratorTasks.IProgress<float> progress) {
      var cancellation = new CancellationTokenSource();

      Action whenCanceled = () => cancellation.Token.ThrowIfCancellationRequested();
      Action<float> report = progress == null ? (Action<float>)null : progress.Report;
      // skillId, baseCardId and materialCardId are all int, so this argument order must match
      // UnionAddSkill exactly; a swap compiles and sends the wrong ids.
      return new Task<UnionAddSkillResponse>(success => api.UnionAddSkill(
        skillId, baseCardId, materialCardId, chargeFlg, success, ThrowOnError, whenCanceled, report
      )) {Cancellation = cancellation};
    }
  }
}
