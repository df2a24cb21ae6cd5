/* Sample firmware for the debugger: main calls a function and holds a cpsid i ... cpsie i pair. */
volatile unsigned int counter;

void delay(unsigned int n)
{
    while (n > 0)
    {
        counter++;
        n--;
    }
}

int main(void)
{
    unsigned int loops = 0;

    __asm volatile ("cpsid i");
    counter = 0;
    __asm volatile ("cpsie i");

    while (1)
    {
        delay(10);
        loops++;
    }
}
