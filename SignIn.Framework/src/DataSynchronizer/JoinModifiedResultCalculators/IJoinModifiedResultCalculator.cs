/*
 * Contract, bound to one event, for turning a participant change into field-level modification
 * details. The details come either from comparing the old and new versions or from an explicit
 * list of modified field names, and a string array of property names is exposed alongside.
 */
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;

#region 参会者数据变更结果计算器
/// <summary>
/// 设计思路：
///     计算参会者的两次数据之间的变化数据，一般在客户端修改操作之后，此时参会者的数据有两个版本：
///     一个是变更前的版本；一个是变更后的版本；
///     此时调用当前计算器，传入上述两个版本的数据，得到【字段变更明细】
///     此时，其实已经生成了一个参会者数据变更日志，因为变更日志就是【操作时间，操作类型，操作字段，操作字段变更明细】。
/// </summary>
#endregion
namespace SignIn.Framework.DataSynchronizer.JoinModifiedResultCalculators
{
    public interface IJoinModifiedResultCalculator
    {
        CLEvent OwnerEvent { get; }
        List<FieldModifyDetail> GetModifiedResult(CLEventUserJoin oldJoin, CLEventUserJoin newJoin);
        List<FieldModifyDetail> GetModifiedResult(CLEventUserJoin newJoin, IList<string> modifiedFields);
        string[] NotCalcPropertyNames { get; }
    }
}
