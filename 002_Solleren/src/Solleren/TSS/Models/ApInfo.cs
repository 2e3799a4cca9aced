/*
 * Base for purchase handling. It keeps the ApKey, which is read lazily and written through an
 * IApKey reader when one is set. It also keeps a list of unsent purchase receipts, stored one per
 * line in ApReceipt.dat under GameModel.Current.DataPath. AddReceipt or removeReceipt loads that
 * list on first use, and every change rewrites the whole file. IPhoneApInfo's
 * SendReceiptToSollerenPlay posts the stored receipts and removes each one the server accepts.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using LitJson.Solleren;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// ApKeyと未送信の商品情報を管理する基底クラス.
    /// </summary>
    public abstract class ApInfo
    {
        private const string FileName = "ApReceipt.dat";
        protected IApKey apKeyReader;
        protected List<ReceiptData> receiptList;
        protected string _apKey;

        /// <summary>
        /// ApKeyの取得、保存を行う.
        /// </summary>
        public string ApKey
        {
            get
            {
                // The reader is asked again whenever the cached key is null or empty, so an empty
                // key is never kept. Without a reader, the cached value is returned as it is.
                if (string.IsNullOrEmpty(this._apKey) && this.apKeyReader != null)
                {
                    this._apKey = this.apKeyReader.Read();
                }

                return this._apKey;
            }

            set
            {
                // The key is written through the reader first and cached afterwards. With no
                // reader it is held only in memory.
                if (this.apKeyReader != null)
                {
                    apKeyReader.Write(value);
                }

                this._apKey = value;
            }
        }

        /// <summary>
        /// レシートを保存する.
        /// </summary>
        /// <param name="receipt">保存するレシート</param>
        public void AddReceipt(ReceiptData receipt)
        {
            if (this.receiptList == null)
            {
                this.loadReceipt();
            }

            // Receipts are de-duplicated by their Receipt string, so adding one already stored
            // changes nothing and does not rewrite the file.
            ReceiptData target = this.receiptList.Find(x => x.Receipt == receipt.Receipt);
            if (target == null)
            {
                this.receiptList.Add(receipt);
                this.saveReceipt();
            }
        }

        /// <summary>
        /// 保存しているレシートをapikey情報と一緒にaimingplayに送信する
        /// </summary>
        /// <returns></returns>
        public abstract IEnumerator SendReceiptToSollerenPlay();

		/// <summary>
		/// 引数で指定した商品情報を削除する
		/// </summary>
		/// <param name="receipt">削除する商品情報</param>
		protected void removeReceipt(string receipt)
        {
            if (this.receiptList == null)
            {
                this.loadReceipt();
            }

            // A receipt string that is not in the list is ignored. A match is removed and the file
            // is rewritten.
            ReceiptData target = this.receiptList.Find(x => x.Receipt == receipt);
            if (target != null)
            {
                this.receiptList.Remove(target);
                this.saveReceipt();
            }
        }

        /// <summary>
        /// 商品情報を保存する.
        /// </summary>
        protected void saveReceipt()
        {
            try
            {
                string dataPath = GameModel.Current.DataPath + ApInfo.FileName;
                using (StreamWriter sw = new StreamWriter(
                    File.Open(dataPath, FileMode.Create, FileAccess.Write, FileShare.None),
                    System.Text.Encoding.UTF8))
                {
                    // Only the Receipt string of each entry is written, one entry per line.
                    foreach (ReceiptData r in this.receiptList)
                    {
                        sw.WriteLine(r.Receipt);
                    }
                }
            }
            catch
            {
                // Write errors are only logged, and the in-memory list keeps the change.
                Debug.Log("SaveApReceipt Error");
            }
        }

        /// <summary>
        /// 商品情報を読み込む
        /// </summary>
        protected void loadReceipt()
        {
            try
            {
                // The list is replaced by an empty one before any file access, so a missing file
                // or a read error still leaves a usable list holding whatever was read.
                this.receiptList = new List<ReceiptData>();
                string path = GameModel.Current.DataPath + ApInfo.FileName;
                if (!File.Exists(path))
                {
                    return;
                }

                using (StreamReader sr = new StreamReader(
                    File.OpenRead(path),
                    System.Text.Encoding.UTF8))
                {
                    string receipt = sr.ReadLine();
                    // Reading stops at end of file or at the first empty line, and each line read
                    // becomes an AndroidReceiptData.
                    while (!string.IsNullOrEmpty(receipt))
                    {
                        this.receiptList.Add(new AndroidReceiptData(receipt));
                        receipt = sr.ReadLine();
                    }
                }
            }
            catch
            {
                Debug.Log("LoadReceipt Error\n");
            }
        }
    }
}
