/*
 * Builds one aggregate root from one DTO; CreateCommandHandler calls it per DTO.
 */
namespace Happy.Application.Creating
{
    /// <summary>
    /// 由DTO创建聚合根。
    /// </summary>
    public interface IAggregateRootCreator<TDto, TAggregateRoot>
    {
        TAggregateRoot Create(TDto dto);
    }
}
