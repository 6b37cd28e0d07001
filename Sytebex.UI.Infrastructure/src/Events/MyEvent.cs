namespace Sytebex.UI.Infrastructure.Events
{
    /// <summary>
    /// Тип делегата обработчика событий
    /// </summary>
    /// <param name="sender">Источник события</param>
    /// <param name="args">Объект с данными</param>
    public delegate void MyEvent(object sender, MyEventArgs args);
}
