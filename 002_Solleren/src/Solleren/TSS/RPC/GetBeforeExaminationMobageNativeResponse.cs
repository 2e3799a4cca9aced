/*
 * Holds two flags, a sandbox mode flag and a before-examination flag, and converts them to and
 * from JSON.
 */
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class GetBeforeExaminationMobageNativeResponse: IJsonLoadable<GetBeforeExaminationMobageNativeResponse>
    {
		#region properties
		public bool IsIosSandboxMode
		{
			get; set;
		}

		public bool IsBeforeExamination
		{
			get; set;
		}
		#endregion
		#region methods
        public override string ToString()
        {
            // Both booleans are always written, in fixed order, as two pieces joined by a comma
            // inside braces. There is no null case here because the members are value types.
            var parameters = new string[] {
				"\"is_ios_sandbox_mode\":" + IsIosSandboxMode.ToJson(),
				"\"is_before_examination\":" + IsBeforeExamination.ToJson()
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        public GetBeforeExaminationMobageNativeResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static GetBeforeExaminationMobageNativeResponse Parse(string json)
        {
            // Text is parsed into a JsonData tree before the typed-null Create extension builds
            // the object.
            return Parse(JsonMapper.ToObject(json));
        }
        
        public static GetBeforeExaminationMobageNativeResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetBeforeExaminationMobageNativeResponse)null);
        }
        #endregion
    }
}
