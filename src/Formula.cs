using UnityEngine;

public class Formula : MonoBehaviour {
	
	[System.Serializable]
	public class FormulaInfo
	{
		/// <summary>
		/// 公式名字 策划自己填写
		/// </summary>
		public string formulaName;
		/// <summary>
		/// 消除水果的得分数组，索引为消除水果个数-3
		/// </summary>
		public int[] killScore;
		/// <summary>
		/// 消除动物的关卡影响系数
		/// </summary>
		public float levelCountCoefficient = 1;

		/// <summary>
		/// 积分转金币的系数
		/// </summary>
		public float score2GoldCoefficient = 10;

		public FormulaInfo()
		{

		}
		/// <summary>
		/// 获取得分
		/// </summary>
		/// <param name="level">关卡</param>
		/// <param name="animalCount">动物个数</param>
		/// <param name="killCount">消除的水果数量</param>
		/// <param name="daguanka">jb关卡得分倍数</param>
		/// <param name="jifenbeishu">道具得分倍数</param>
		public int getScore(int level,int animalCount,int killCount,int daguanka,int jifenbeishu)
		{
			// A multiplier of 0 is treated as 1 so the score is never zeroed.
			if(jifenbeishu == 0)
			{
				jifenbeishu = 1;
			}
			// Uses Zoo6.singleton.index, not level or animalCount; killScore is indexed by
			// killCount-3, so killCount must be 3 or more and within the array. E.g. index 2,
			// daguanka 0, killScore 5, multiplier 1 gives 2*(0+1+5)*1 = 12.
			return Zoo6.singleton.index*(daguanka+1+killScore[killCount-3])*jifenbeishu;
		}
		/// <summary>
		/// 动物个数
		/// </summary>
		/// <param name="level">关卡</param>
		/// <param name="killCount">每一步消除水果个数</param>
		public int getScore(int level,int killCount)
		{
			// E.g. level 2, killScore 4: (2+1)*(4+1) = 15.
			return (level+1)*(killScore[killCount-3]+1);
		}

		/// <summary>
		/// 积分转金币
		/// </summary>
		public int getScore2Gold(int score)
		{
			// Truncates toward zero: 95 points at coefficient 10 gives 9 gold.
			return (int)(score/score2GoldCoefficient);
		}
	}
	
	public FormulaInfo formulaInfo;

	/// <summary>
	/// 应用公式
	/// </summary>
	public void applyInfo()
	{
		Zoo6 zoo6 = GetComponent<Zoo6>();
		// Copies this component's settings into the Zoo6 on the same object, which must exist.
		ObjectCopier.copyField<FormulaInfo>(formulaInfo,zoo6.formulaInfo);
	}
}
