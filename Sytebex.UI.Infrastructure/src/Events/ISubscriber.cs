namespace Sytebex.UI.Infrastructure.Events
{
    /// <summary>
    /// Контракт для объектов подписчиков (в том числе и активных элементов интерфейса)
    /// </summary>
    public interface ISubscriber
    {
        /// <summary>
        /// Подписаться на события
        /// </summary>
        /// <param name="notifier">Объект-издатель</param>
        void Subscribe(Notifier notifier);
    }
}
