/*
 * Sends a transfer-offer-reward request through the game API, starts it on the game's scheduler
 * and returns the task so callers can wait for it.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
    public class OfferModel : ModelBase
    {
        public OfferModel(GameModel game)
            : base(game)
        {
        }

        /// <summary>
        /// 引き継ぎの転送情報転送を要求する
        /// </summary>
        public Task<TransferOfferRewardResponse> RequestTransferOfferReward(string firstOwnerID, int world_id)
        {
            var t = Game.Api.TransferOfferRewardAsync(firstOwnerID, world_id);
            t.OnComplete(r =>
            {
                if (r.Error != null)
                {
                    return;
                }
                // Only on success is the user's point total replaced by the server's value; an
                // error leaves it unchanged.
                GameModel.Current.User.UserPoint = r.Result.UserPoint;
            });
            Game.StartTask(t);

            return t;
        }
    }
}
