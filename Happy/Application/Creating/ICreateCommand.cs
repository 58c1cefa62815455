/*
 * Command carrying the DTOs to create from, each turned into one aggregate root.
 */
using System.Collections.Generic;
using Happy.Commands;

namespace Happy.Application.Creating
{
    /// <summary>
    /// 创建命令：每个DTO创建一个聚合根。
    /// </summary>
    public interface ICreateCommand<TDto> : ICommand
    {
        IEnumerable<TDto> Dtos { get; }
    }
}
