/*
 * An IVillage entity set whose Load always throws NotSupportedException. GetById<T> passes the
 * base lookup through Convert.ChangeType before casting. GetList<T> casts every item, so ToList
 * throws InvalidCastException at the first item that is not a T.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;
using System.Linq;

namespace Solleren.TSS.Models {
    public class VillageSet : EntitySet<IVillage> {
        public VillageSet() {
        }
        #region implemented abstract members of Solleren.TSS.Models.EntitySet <IVillage>
        protected override IEnumerator Load(Action<IList<IVillage>> Loaded, Action OnError) {
            throw new NotSupportedException();
        }
        #endregion

        public T GetById<T>(int id) {
            return (T)Convert.ChangeType(base.GetById(id), typeof(T));
        }

        public List<T> GetList<T>() {
            return this.Cast<T>().ToList();
        }
    }
}
